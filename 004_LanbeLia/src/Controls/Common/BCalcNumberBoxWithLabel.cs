/*
 * Places a labelled BCalcNumberBox inside a two-column table layout built by the designer. Its
 * properties pass straight through to the inner number box, and MaximumValue and MinimumValue map
 * to its Maximum and Minimum. Each setter skips the assignment when the value is unchanged.
 * EditControl and AssociatedLabel expose the inner box and label to BBindableControlBase, so
 * binding and labelling work on those controls and not on this container.
 */
using System.Windows.Forms;
using System.ComponentModel;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public partial class BCalcNumberBoxWithLabel : BBindableControlBase
    {
        #region -- [ Properties ] --

        [CategoryAttribute("_Custom Settings")]
        public bool UseComma
        {
            get 
            {
                return bCalcNumberBox1.UseComma;
            }
            set 
            {
                if (bCalcNumberBox1.UseComma == value)
                    return;

                bCalcNumberBox1.UseComma = value;
            }
        }

        [CategoryAttribute("_Custom Settings")]
        public int DecimalPlaces
        {
            get 
            {
                return bCalcNumberBox1.DecimalPlaces;
            }
            set 
            {
                if (bCalcNumberBox1.DecimalPlaces == value)
                    return;

                bCalcNumberBox1.DecimalPlaces = value;
            }
        }

        /// <summary>
        /// Sets only the clamping bound; the value already shown is not rechecked until the next
        /// evaluation.
        /// </summary>
        [CategoryAttribute("_Custom Settings")]
        public double MaximumValue
        {
            get 
            {
                return bCalcNumberBox1.Maximum;
            }
            set 
            {
                if (bCalcNumberBox1.Maximum == value)
                    return;

                bCalcNumberBox1.Maximum = value;
            }
        }

        [CategoryAttribute("_Custom Settings")]
        public double MinimumValue
        {
            get 
            {
                return bCalcNumberBox1.Minimum;
            }
            set 
            {
                if (bCalcNumberBox1.Minimum == value)
                    return;

                bCalcNumberBox1.Minimum = value;
            }
        }


        #endregion

        #region -- [ Constructors ] --

        public BCalcNumberBoxWithLabel()
        {
            InitializeComponent();
        }

        #endregion

        #region -- BBindableControlBase Properties --

        /// <summary>
        /// The base class gets the inner number box as its edit target, so any binding acts on that
        /// control.
        /// </summary>
        public override System.Windows.Forms.Control EditControl
        {
            get 
            {
                return bCalcNumberBox1;
            }
        }

        public override BLabel AssociatedLabel
        {
            get 
            {
                return bLabel1;
            }
        }

        #endregion

    }
}
