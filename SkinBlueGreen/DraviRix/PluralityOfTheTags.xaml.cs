using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinBlueGreen.Controls;

namespace SkinBlueGreen.DraviRix
{
    /// <summary>
    /// 关闭多个标签时的确认窗口
    /// </summary>
    public partial class PluralityOfTheTags : Window
    {
        private static PluralityOfTheTags pluralityOfTheTags;
        public PluralityOfTheTags()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The same window is reused until NO closes it.
        /// </summary>
        public static void PluralityOfTheTagsShow()
        {
            if (pluralityOfTheTags == null)
            {
                pluralityOfTheTags = new PluralityOfTheTags();
            }
            pluralityOfTheTags.Topmost = true;
            pluralityOfTheTags.Show();
        }

        private void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch ((sender as Border).Name)
            {
                case "PluralityOfTheTags_YES":
                    pluralityOfTheTags.Hide();
                    Register._window.EscHaoie();
                    break;
                case "PluralityOfTheTags_NO":
                    // A closed Window cannot be shown again, so the next show builds a new one.
                    pluralityOfTheTags.Close();
                    pluralityOfTheTags = null;
                    break;
            }
        }

        private void PluralityOfTheTagsColor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// The stored value is the inverse of the box: checked (do not ask again) writes "false".
        /// </summary>
        private void PluralityOfTheTags_Box_Click(object sender, RoutedEventArgs e)
        {
            Register.IniWriteValue("Configure", "EscSyvoniaPluralityTag", PluralityOfTheTags_Box.IsChecked == true ? "false" : "true", @"Conf\Configure.ini");
        }
    }
}
