/*
 * Sets up the database from its schema, then runs the bkmManager form, building it only after
 * CreateDatabase returns.
 */
using System;
using System.Windows.Forms;
using BookMarkManager.DataLayer;

namespace BookMarkManager
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DataConfig.CreateDatabase();
            Application.Run(new bkmManager());
        }
    }
}
