/*
 * Panel whose background comes from BControlColors.NavigationPanelBackColor. It reapplies that
 * color when the control is created, gets a parent, is shown or hidden, or is asked to refresh its
 * colors through IThemedControl.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
  public partial class NavigationPanel : Panel, IThemedControl
  {


    public NavigationPanel()
    {
      InitializeComponent();
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      PaintControl();
    }



    protected override void OnParentChanged(EventArgs e)
    {
      base.OnParentChanged(e);

      if (Parent == null)
        return;

      PaintControl();
    }
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);

      PaintControl();
    }

    private void PaintControl()
    {
      BackColor = BControlColors.NavigationPanelBackColor;
    }

    void IThemedControl.RefreshColors()
    {
      PaintControl();
    }
  }
}
