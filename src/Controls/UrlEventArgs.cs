/*
 * Event data carrying one URL string, set by the constructor and replaceable through its property.
 */
using System;

namespace BookMarkManager.Controls
{
  public class UrlEventArgs : EventArgs
  {
    public string Url
    {
      get { return url; }
      set { url = value; }
    }
    /// <summary>
    /// The constructor always overwrites this empty default, so a null argument leaves Url null.
    /// </summary>
    private string url = string.Empty;

    public UrlEventArgs(string url)
    {
      Url = url;
    }

  }
}
