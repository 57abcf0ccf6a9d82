/*
 * A WPF control that loads nine license texts from the assembly's embedded resources at
 * construction, copies the password box's text into a bound text box, switches the main tab
 * control to its second tab on a license-link click, and, on a click with Control, Shift and Alt
 * held, passes every .exe under the view model's install location to a waiting helper.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WwiseSetupUX
{
    public partial class InstallationDetectedControl : UserControl
    {
        public InstallationDetectedControl()
        {
            // Must run first: the named text elements assigned below are created here.
            InitializeComponent();

            // Load all the licenses.
            _wwiseLicense.Text = LoadLicense("/WwiseSetupUX;component/Eula.txt");
            _mcDspLicense.Text = LoadLicense("/WwiseSetupUX;component/LegalMcDsp.txt");
            _audioEaseLicense.Text = LoadLicense("/WwiseSetupUX;component/LegalAudioEase.txt");
            _iZotopeLicense.Text = LoadLicense("/WwiseSetupUX;component/LegalIZotope.txt");
            _gacLicense.Text = LoadLicense("/WwiseSetupUX;component/LegalGAC.txt");
            _IOSONOLicense.Text = LoadLicense("/WwiseSetupUX;component/LegalIOSONO.txt");
            _AuroLicense.Text = LoadLicense("/WwiseSetupUX;component/LegalAuro.txt");
            _directXLicense.Text = LoadLicense("/WwiseSetupUX;component/DirectX End User EULA.txt");
            _crankcaseAudioLicense.Text = LoadLicense("/WwiseSetupUX;component/LegalCrankcaseAudioREV.txt");
        }

        private string LoadLicense(string path)
        {
            // Relative pack URI resolved against the WwiseSetupUX assembly; the text is decoded
            // with the platform's default encoding.
            Uri uri = new Uri(path, UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sri = Application.GetResourceStream(uri);
            using (StreamReader sr = new StreamReader(sri.Stream, System.Text.Encoding.Default))
            {
                return sr.ReadToEnd();
            }
        }

        private void _password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            _passwordText.Text = _password.Password;
            // PasswordBox.Password does not support binding, so the copied text is pushed to the
            // binding source at once.
            _passwordText.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // HasFlag checks each modifier separately, so any extra modifier held does not block
            // the gesture.
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) &&
                Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) &&
                Keyboard.Modifiers.HasFlag(ModifierKeys.Alt))
            {
                var exeFiles = Helpers.GetFilesRecursive(InstallationViewModel.Instance.InstallLocation, "*.exe");
                WaitForApplicationWindow.WaitFor(exeFiles);
            }
        }

        private void ReadLicense_Click(object sender, RoutedEventArgs e)
        {
            _mainTab.SelectedIndex = 1;
        }
    }
}
