/*
 * Options panel for the sample add-in. It keeps the service it was built with and sends the text
 * box's contents either to the service's Status, which raises StatusUpdated, or to the host's
 * non-modal message.
 */
using System.Windows;
using System.Windows.Controls;

namespace SampleAddin
{
    public partial class OptionsUserControl : UserControl
    {
        SampleService service;

        public OptionsUserControl(SampleService service)
        {
            InitializeComponent();
            this.service = service;
        }

        void SetStatus_Click(object sender, RoutedEventArgs e)
        {
            // Empty text is ignored, so this button can never clear the status.
            if (inputTextBox.Text.Length > 0)
                service.Status = inputTextBox.Text;
        }

        void ShowMessage_Click(object sender, RoutedEventArgs e)
        {
            if (inputTextBox.Text.Length > 0)
                service.Host.ShowNonModalMessage(inputTextBox.Text);
        }
    }
}
