/*
 * Extends a tree view to paint selected nodes in the application's selection colours, suppress
 * background erasing, and swap node images for greyed copies while the tree is disabled.
 * OnDrawNode takes over only selected nodes and leaves the rest to default drawing. When Enabled
 * changes, SetNodeImageState walks the nodes depth-first. On disable it builds one greyed bitmap
 * per original image index, appends it to the ImageList once and points the node at it, recording
 * the original indices so that re-enabling can put them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;


namespace LanbeLia.Controls.Common
{
    public class BTreeView : TreeView
    {
        private BControlShared bControlShared;

        public BTreeView()
        {
            // Keeps the inherited size, style, unit and charset but switches the face to Tahoma;
            // ControlTools.SetFontSize adjusts it later in OnCreateControl.
            Font = new Font("Tahoma", Font.Size, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);
            InitializeComponent();
            bControlShared = new BControlShared(this);        
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            UserInterface.ControlTools.SetFontSize(this);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Only root nodes are visited here; SetNodeImageState recurses into their children.
            for(int i=0;i<Nodes.Count;i++)
            {
                SetNodeImageState(Nodes[i]);
            }
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // Only selected nodes are drawn by hand. OnDrawNode is raised only when DrawMode is an
            // owner-draw mode.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                var p = UserInterface.BControlColors.SelectedBackColor;
                if(!Focused)
                {
                    // A selection in an unfocused tree uses the colour lightened by 50 so it reads
                    // as inactive.
                    p = UserInterface.BControlColors.LightenColor(p, 50);
                }
				using(var backgroundBrush = new SolidBrush(p))
				{
					// Widened by 2 pixels on each side so the highlight extends slightly past the
					// text bounds.
					e.Graphics.FillRectangle(backgroundBrush, 
                        Rectangle.Inflate(e.Bounds, 2, 0));
				}
			
                // A node's own font takes precedence over the tree font.
                var font = e.Node.NodeFont ?? Font;
                using(var foreBrush = new SolidBrush(UserInterface.BControlColors.SelectedForeColor))
                {
                    e.Graphics.DrawString(e.Node.Text, font,
                        foreBrush, e.Bounds);
                }            
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // 20 is WM_ERASEBKGND. Zeroing Msg turns it into WM_NULL, so the base procedure does
            // not erase the background separately before painting.
            const int WM_ERASEBKGND = 20;
            try
            {
                if (WM_ERASEBKGND == m.Msg)
                {
                    m.Msg = 0;
                }
            }catch
            {}
            base.WndProc(ref m);
        }

        /// <summary>
        /// Greyed bitmap for each original image index, created once and reused by every node that
        /// uses that index.
        /// </summary>
        Dictionary<int, Bitmap> disabledBitmaps = new Dictionary<int,Bitmap>();
        /// <summary>
        /// Position at which each greyed bitmap was appended to ImageList, so each bitmap is
        /// appended only once.
        /// </summary>
        Dictionary<Bitmap, int> bitmapImageListLocation = new Dictionary<Bitmap, int>();

        /// <summary>
        /// Original ImageIndex and SelectedImageIndex per node, written on disable and read back on
        /// enable; entries stay after a restore.
        /// </summary>
        Dictionary<TreeNode, int> origNodeImages = new Dictionary<TreeNode,int>();
        Dictionary<TreeNode, int> origNodeSelectedImages = new Dictionary<TreeNode,int>();

        private void SetNodeImageState(TreeNode node)
        {
            // Children are handled first, so the whole subtree is updated before the node itself.
            for(int i=0;i<node.Nodes.Count;i++)
            {
                SetNodeImageState(node.Nodes[i]);
            }

            if(!Enabled)
            {
                // A node with neither image set is left alone.
                if (node.ImageIndex < 0 & node.SelectedImageIndex < 0) return;
                // Only indices from 1 up to the last image are swapped. For ImageIndex 2 in a list
                // of 5 images, the greyed copy is appended at position 5 and the node then shows
                // image 5.
                if(node.ImageIndex < ImageList.Images.Count &&  node.ImageIndex > 0)
                {
                    if (!disabledBitmaps.ContainsKey(node.ImageIndex))
                    {
                        // Fixed 16 by 16 ARGB canvas; the disabled rendering is drawn at its
                        // top-left corner against the system control colour.
                        Bitmap bm = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        Graphics g = Graphics.FromImage(bm);
                        ControlPaint.DrawImageDisabled(g, ImageList.Images[node.ImageIndex], 
                            0, 0, SystemColors.Control);
                        disabledBitmaps.Add(node.ImageIndex, bm);
                    }

                    origNodeImages[node] = node.ImageIndex;
                    // Each greyed bitmap is appended only on the first disable, so later disable
                    // and enable cycles do not grow the image list.
                    if (!bitmapImageListLocation.ContainsKey(disabledBitmaps[node.ImageIndex]))
                    {
                        ImageList.Images.Add(disabledBitmaps[node.ImageIndex]);
                        bitmapImageListLocation.Add(disabledBitmaps[node.ImageIndex],
                            ImageList.Images.Count - 1);
                    }
                    node.ImageIndex = bitmapImageListLocation[disabledBitmaps[node.ImageIndex]];
                }
                // The same swap for the image shown when the node is selected; both indices share
                // the greyed-bitmap cache.
                if (node.SelectedImageIndex < ImageList.Images.Count && node.SelectedImageIndex > 0)
                {
                    if (!disabledBitmaps.ContainsKey(node.SelectedImageIndex))
                    {
                        Bitmap bm = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        Graphics g = Graphics.FromImage(bm);
                        ControlPaint.DrawImageDisabled(g, ImageList.Images[node.SelectedImageIndex],
                            0, 0, SystemColors.Control);
                        disabledBitmaps.Add(node.SelectedImageIndex, bm);
                    }

                    origNodeSelectedImages[node] = node.SelectedImageIndex;
                    if (!bitmapImageListLocation.ContainsKey(disabledBitmaps[node.SelectedImageIndex]))
                    {
                        ImageList.Images.Add(disabledBitmaps[node.SelectedImageIndex]);
                        bitmapImageListLocation.Add(disabledBitmaps[node.SelectedImageIndex],
                            ImageList.Images.Count - 1);
                    }
                    node.SelectedImageIndex = bitmapImageListLocation[disabledBitmaps[node.SelectedImageIndex]];
                }
            }
            else
            {
                // Nodes that were never swapped have no entry and keep their current images.
                if (origNodeImages.ContainsKey(node))
                {
                    node.ImageIndex = origNodeImages[node];
                }
                if (origNodeSelectedImages.ContainsKey(node))
                {
                    node.SelectedImageIndex = origNodeSelectedImages[node];
                }
            }
        }

        #region Dispose pattern

        protected override void Dispose(bool disposing)
        {
            // Subscriptions are removed whether or not disposing is true, but only while the
            // control is not yet marked disposed.
            if (!IsDisposed && bControlShared != null)
            {
                bControlShared.RemoveSubscriptions();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

    }
}
