namespace LanbeLia.UserInterface
{
    /// <summary>
    /// Where the balloon's tail points; BalloonTip hands it to the COM tooltip's TailPositioning
    /// property as an int.
    /// </summary>
    public enum vxpTipTailPositionType { TIP_POSITION_NON_TAILED, TIP_POSITION_TAILED_LEFT, TIP_POSITION_TAILED_RIGHT, TIP_POSITION_TAILED_TOP }
}
