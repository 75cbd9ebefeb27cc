using System.Windows;

namespace ActiveReports
{
    /// <summary>
    /// A small window with a message and an indeterminate progress bar, shown while a long task
    /// such as an export runs.
    /// </summary>
    public partial class BELRIRAProgressBar : Window
    {
        public BELRIRAProgressBar()
        {
            InitializeComponent();
        }

        public void BeginProgressbar(string strMessage)
        {
            MessageText.Text = strMessage;
            Show();
        }

        public void EndProgressbar()
        {
            Close();
        }
    }
}
