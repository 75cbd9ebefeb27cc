/*
 * Rename dialog. NewName seeds the text box, OK copies the edited text back and closes the window,
 * and BtnOK tells the caller whether OK was pressed.
 */
using System.Windows;
using System.Windows.Controls;

namespace ActiveReports
{
    /// <summary>
    /// Interaction logic for TreeNodeRename.xaml
    /// </summary>
    public partial class TreeNodeRename : Window
    {
        public TreeNodeRename()
        {
            InitializeComponent();
            // Enter presses OK and Esc presses Cancel.
            OK.IsDefault = true;
            Cancle.IsCancel = true;
        }

        private bool m_bOk = false;
        private string m_strNewName = "";

        private void Button_OK(object sender, RoutedEventArgs e)
        {
            // The name is taken only here, so a cancelled dialog leaves NewName at its seeded
            // value.
            m_strNewName = EditText.Text;
            m_bOk = true;
            Close();
        }

        private void Button_Cancel(object sender, RoutedEventArgs e)
        {
            // Only clears the flag, and unlike Button_OK it does not call Close.
            m_bOk = false;
        }

        public bool BtnOK
        {
            get { return m_bOk; }
        }

        public string NewName
        {
            // Setting the name also fills the text box, so the dialog opens showing it.
            set
            {
                m_strNewName = value;
                EditText.Text = m_strNewName;
            }
            get
            {
                return m_strNewName;
            }
        }
    }
}
