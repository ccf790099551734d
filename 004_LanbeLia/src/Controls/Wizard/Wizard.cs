using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;

namespace LanbeLia.Controls.Wizard
{
	/// <summary>Raised before and after the wizard moves between pages; setting Cancel before the move stops it.</summary>
	public class PageEventArgs : CancelEventArgs
	{
		public PageEventArgs(int oldIndex, int newIndex)
		{
			OldIndex = oldIndex;
			NewIndex = newIndex;
		}

		public int OldIndex { get; }

		/// <summary>The page to go to; a handler may send the wizard elsewhere.</summary>
		public int NewIndex { get; set; }
	}

	/// <summary>One step of a wizard: a panel with a title and a description shown above it.</summary>
	[ToolboxItem(false)]
	public class WizardPage : Panel
	{
		public string Title { get; set; }

		public string Description { get; set; }
	}

	/// <summary>
	/// Steps through its pages with Back and Next; Finish on the last page closes the form with
	/// OK, Cancel closes it with Cancel. OkToClose tells the form whether a close may go ahead.
	/// </summary>
	public class Wizard : UserControl
	{
		private readonly List<WizardPage> _Pages = new List<WizardPage>();
		/// <summary>
		/// -1 means no page is shown yet; the first AddPage shows page 0.
		/// </summary>
		private int _PageIndex = -1;
		private bool _Finished;
		private BPanel panelHeader;
		private BLabel lbTitle;
		private BLabel lbDescription;
		private BPanel panelPages;
		private BevelLine bevelLine1;
		private BButton btnBack;
		private BButton btnNext;
		private BButton btnCancel;

		public event WizardPageEventHandler BeforeSwitchPages;
		public event WizardPageEventHandler AfterSwitchPages;
		public event EventHandler Finished;
		public event CancelEventHandler Cancelling;

		public Wizard()
		{
			InitializeComponent();
			btnBack.Click += (sender, e) => Back();
			btnNext.Click += (sender, e) => Next();
			btnCancel.Click += (sender, e) => Cancel();
		}

		[Browsable(false)]
		public IList<WizardPage> Pages
		{
			// This is the live list. A page added through it is not docked, put in the panel or
			// hidden, so add pages with AddPage.
			get { return _Pages; }
		}

		[Browsable(false)]
		public int PageIndex
		{
			get { return _PageIndex; }
		}

		[Browsable(false)]
		public WizardPage CurrentPage
		{
			// Null while no page is shown.
			get { return _PageIndex >= 0 && _PageIndex < _Pages.Count ? _Pages[_PageIndex] : null; }
		}

		/// <summary>True once the wizard was finished or cancelled.</summary>
		[Browsable(false)]
		public bool OkToClose
		{
			get { return _Finished; }
		}

		public void AddPage(WizardPage page)
		{
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			_Pages.Add(page);
			panelPages.Controls.Add(page);
			// Only the first page added is shown; later pages stay hidden until switched to.
			if (_PageIndex < 0)
			{
				ShowPage(0);
			}
			// Adding a page after the current one turns Finish back into Next, so the buttons are
			// refreshed on every add.
			UpdateButtons();
		}

		public void Back()
		{
			if (_PageIndex > 0)
			{
				SwitchTo(_PageIndex - 1);
			}
		}

		/// <summary>Goes to the next page, or finishes on the last one.</summary>
		public void Next()
		{
			if (_PageIndex < _Pages.Count - 1)
			{
				SwitchTo(_PageIndex + 1);
				return;
			}
			// Set before the event and the close so OkToClose is already true when the form checks
			// it on closing.
			_Finished = true;
			Finished?.Invoke(this, EventArgs.Empty);
			CloseForm(DialogResult.OK);
		}

		public void Cancel()
		{
			CancelEventArgs e = new CancelEventArgs();
			Cancelling?.Invoke(this, e);
			if (e.Cancel)
			{
				return;
			}
			// Set before closing, for the same reason as in Next.
			_Finished = true;
			CloseForm(DialogResult.Cancel);
		}

		private void SwitchTo(int index)
		{
			PageEventArgs e = new PageEventArgs(_PageIndex, index);
			BeforeSwitchPages?.Invoke(this, e);
			// A handler may cancel or redirect NewIndex. An out-of-range target is dropped
			// silently and the current page stays.
			if (e.Cancel || e.NewIndex < 0 || e.NewIndex >= _Pages.Count)
			{
				return;
			}
			ShowPage(e.NewIndex);
			// Fresh arguments: nothing reads Cancel or NewIndex set by an after-handler.
			AfterSwitchPages?.Invoke(this, new PageEventArgs(e.OldIndex, e.NewIndex));
		}

		private void ShowPage(int index)
		{
			// Hide the old page before the index changes, because CurrentPage reads _PageIndex.
			if (CurrentPage != null)
			{
				CurrentPage.Visible = false;
			}
			_PageIndex = index;
			// The index must lie within Pages, or CurrentPage is null here.
			CurrentPage.Visible = true;
			lbTitle.Text = CurrentPage.Title;
			lbDescription.Text = CurrentPage.Description;
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			btnBack.Enabled = _PageIndex > 0;
			// With 3 pages, index 2 shows Finish. With no pages, -1 >= -1 also shows Finish.
			btnNext.Text = _PageIndex >= _Pages.Count - 1 ? "&Finish" : "&Next >";
		}

		private void CloseForm(DialogResult result)
		{
			Form form = FindForm();
			if (form != null)
			{
				form.DialogResult = result;
				form.Close();
			}
		}

		private void InitializeComponent()
		{
			this.panelHeader = new BPanel();
			this.lbTitle = new BLabel();
			this.lbDescription = new BLabel();
			this.panelPages = new BPanel();
			this.bevelLine1 = new BevelLine();
			this.btnBack = new BButton();
			this.btnNext = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			this.lbTitle.AutoSize = true;
			this.lbTitle.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
			this.lbTitle.Location = new Point(10, 8);
			this.lbDescription.AutoSize = true;
			this.lbDescription.Font = new Font("Tahoma", 8.25F);
			this.lbDescription.Location = new Point(20, 30);
			this.panelHeader.BackColor = Color.White;
			this.panelHeader.Controls.Add(this.lbTitle);
			this.panelHeader.Controls.Add(this.lbDescription);
			this.panelHeader.Dock = DockStyle.Top;
			this.panelHeader.Size = new Size(435, 55);
			this.panelPages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelPages.Location = new Point(0, 55);
			this.panelPages.Size = new Size(435, 290);
			this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new Point(0, 347);
			this.bevelLine1.Size = new Size(435, 2);
			Font font = new Font("Tahoma", 8.25F);
			BButton[] buttons = { btnBack, btnNext, btnCancel };
			string[] texts = { "< &Back", "&Next >", "&Cancel" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				buttons[i].Font = font;
				buttons[i].Location = new Point(186 + i * 81, 357);
				buttons[i].Size = new Size(75, 24);
				buttons[i].TabIndex = i;
				buttons[i].Text = texts[i];
			}
			this.Controls.AddRange(new Control[] { panelPages, panelHeader, bevelLine1, btnBack, btnNext, btnCancel });
			this.Name = "Wizard";
			this.Size = new Size(435, 393);
			this.ResumeLayout(false);
		}
	}
}
