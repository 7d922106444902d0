/*
 * Shows one reused confirmation window kept in a static field. YES hides it and calls EscHaoie on
 * the main window; NO closes it. Its check box stores a setting in Conf\Configure.ini, and the
 * colour area drags the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinDefault.Controls;
using SkinDefault;

namespace SkinDefault.DraviRix
{
    /// <summary>
    /// PluralityOfTheTags.xaml 的交互逻辑
    /// </summary>
    public partial class PluralityOfTheTags : Window
    {
        private static PluralityOfTheTags pluralityOfTheTags;
        public PluralityOfTheTags()
        {
            InitializeComponent();
        }

        public static void PluralityOfTheTagsShow()
        {
            // The field is null on the first show and after NO, and either way a new window is
            // built.
            if (pluralityOfTheTags == null)
            {
                pluralityOfTheTags = new PluralityOfTheTags();
            }
            pluralityOfTheTags.Topmost = true;
            pluralityOfTheTags.Show();
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
        }

        private void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            var border = sender as Border;
            switch (border.Name)
            {
                // YES hides the prompt and exits through EscSyvonia. NO closes the window and
                // clears pluralityOfTheTags, because a closed Window cannot be shown again, so the next show
                // builds a new one.
                case "PluralityOfTheTags_YES":
                    pluralityOfTheTags.Hide();
                    Register._window.EscHaoie();
                    break;
                case "PluralityOfTheTags_NO":
                    pluralityOfTheTags.Hide();
                    pluralityOfTheTags.Close();
                    pluralityOfTheTags = null;
                    break;
            }
        }

        private void PluralityOfTheTagsColor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Called from a left-button-down handler because DragMove needs the left button
            // pressed.
            DragMove();
        }

        private void PluralityOfTheTags_Box_Click(object sender, RoutedEventArgs e)
        {
            // The stored value is the inverse of the box: checked writes "false" to
            // EscSyvoniaPluralityTag, and unchecked writes "true".
            if (PluralityOfTheTags_Box.IsChecked == true)
                Register.IniWriteValue("Configure", "EscSyvoniaPluralityTag", "false", @"Conf\Configure.ini");
            else
                Register.IniWriteValue("Configure", "EscSyvoniaPluralityTag", "true", @"Conf\Configure.ini");
        }
    }
}
