/*
 * Starts the desktop application on an STA thread, enabling visual styles and running the main
 * form's message loop until it closes.
 */
using AlmeRio.Forms;

namespace AlmeRio
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
