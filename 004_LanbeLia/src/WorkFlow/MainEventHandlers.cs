using System.Windows.Forms;
using MindFusion.Diagramming;

namespace LanbeLia.WorkFlow
{
    //* Public Event Handlers ///////////////////////////////////////////////
    /// <summary>
    /// The NodeClickedEvent is used to determine whether a node has been clicked.
    /// </summary>
    /// <param name="e">NodeEventArgs provides information about which node was just clicked.</param>
    public delegate bool NodeClickedEvent(NodeEventArgs e);

    /// <summary>
    /// The LinkClickedEvent is used to determine whether a link has been clicked.
    /// </summary>
    /// <param name="e">LinkEventArgs provides information about which link was just clicked.</param>
    public delegate bool LinkClickedEvent(LinkEventArgs e);

    /// <summary>
    /// The DiagramClickedEvent is used to determine whether a diagram has been clicked.
    /// </summary>
    /// <param name="e">DiagramEventArgs provides information about which diagram was just clicked.</param>
    public delegate bool DiagramClickedEvent(DiagramEventArgs e);

    /// <summary>
    /// This event fires as the user approves a change in a workflow.
    /// </summary>
    /// <param name="sender">The object that was just clicked</param>
    public delegate void ApproveClickEvent(object sender, ref long? newFlowID);

    /// <summary>
    /// This event fires as the user denies a change in a workflow.
    /// </summary>
    /// <param name="sender">The object that was just clicked.</param>
    /// <param name="newFlowID">A reference to the flowId that is affected within the database.</param>
    /// <param name="denied">Thruth flag indicating the process was denied.</param>
    public delegate void DenyClickEvent(object sender, ref long? newFlowID, out bool denied);

    /// <summary>
    /// This event fires as the user clicks on a context menu item of the work flow editor in design mode.
    /// </summary>
    /// <param name="tsi">This contains the ToolStripItem that has been clicked.</param>
    public delegate bool MenuClickEvent(ToolStripItem tsi);

    /// <summary>
    /// This event fires when the selected node has changed in the assocated UI.
    /// </summary>
    /// <param name="currentNode">The id of the node that has become selected.</param>
    public delegate void CurrentNodeChangedEvent(long? currentNode);

    /// <summary>
    /// This event fires when the selected link has changed in the associated UI.
    /// </summary>
    /// <param name="currentLink">The id of the link that has become selected.</param>
    public delegate void CurrentLinkChangedEvent(long? currentLink);
}
