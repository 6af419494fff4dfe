/*
 * Two delegate types for handlers that receive a sender and a UrlEventArgs.
 */
namespace BookMarkManager.Controls
{
    public delegate void NavigateUrlEventHAndler(object sender, UrlEventArgs e);

    public delegate void ShowAuthenticationEventHandler(object sender, UrlEventArgs e);
}
