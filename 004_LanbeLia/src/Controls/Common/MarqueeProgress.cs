using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// This control is used whenever the BRALANOR wants to show the user that something is still seeming to
    /// process in the background, but that the program is "stopped" per se. An example would be the
    /// loading of data from a data source.
    /// </summary>
    public partial class MarqueeProgress : UserControl
    {
        /// <summary>
        /// Gets or sets the progress text on the underlying control.
        /// </summary>
        public string ProgressText
        {
            get
            {
                return label1.Text;
            }
            set
            {
                // Skipping an unchanged value avoids a needless text change and auto-size layout
                // of label1.
                if (label1.Text == value) return;
                label1.Text = value;
            }
        }


        /// <summary>
        /// Class constructor
        /// </summary>
        public MarqueeProgress()
        {
            InitializeComponent();
        }
    }
}
