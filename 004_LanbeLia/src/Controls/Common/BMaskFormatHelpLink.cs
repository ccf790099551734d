/*
 * Help link whose help text describes an input mask for a named kind of number, rebuilt as HTML on
 * each click before the click passes to the base HelpLink. The text inserts MaskDisplayName, lower
 * case in sentences and title case in headings. The example table is filled from the
 * OnGetFormatExamples subscriber or from three built-in rows. A table of mask symbols is appended
 * when ShowAdvancedHelp is set. Nothing is cached, so a changed name or flag takes effect on the
 * next click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace LanbeLia.Controls.Common
{
	[ToolboxItem(true), DesignerCategory("code")]
	public class BMaskFormatHelpLink : HelpLink
	{
		/// <summary>
		/// Signature of the example supplier: it returns the mask and example pairs for the basic
		/// table.
		/// </summary>
		public delegate List<MaskFormatExample> GetFormatExamples();

		#region Private Variables

		/// <summary>
		/// Wording used throughout the generated text, e.g. Parcel yields "parcel numbers" in
		/// sentences and a "Parcel Format" column heading.
		/// </summary>
		private string _MaskDisplayName = "Parcel";
		private bool _ShowAdvancedHelp;

		private IContainer components;

		#endregion Private Variables

		#region Properties

		[Category("_Custom Settings"), Description("Display name for the type of mask that is being setup. (i.e. 'Parcel', 'Receipt', etc.)")]
		public string MaskDisplayName
		{
			get { return _MaskDisplayName; }
			set
			{
				if(_MaskDisplayName == value)
				{
					return;
				}
				_MaskDisplayName = value;
			}
		}

		[Category("_Custom Settings"), Description("Toggle if you want to show Advanced help or not")]
		public bool ShowAdvancedHelp
		{
			get { return _ShowAdvancedHelp; }
			set
			{
				if(_ShowAdvancedHelp == value)
				{
					return;
				}
				_ShowAdvancedHelp = value;
			}
		}
		
		/// <summary>
		/// When set, its returned rows replace the three built-in example rows.
		/// </summary>
		[Browsable(false)]
		public event GetFormatExamples OnGetFormatExamples;

		#endregion Properties

		#region Control Events

		public BMaskFormatHelpLink()
		{
			InitializeComponent();
			// Preferred size handed to the base HelpLink for its help dialog, 680 by 500.
			PreferredHelpDialogSize = new Size(680, 500);
		}

		protected override void OnClick(EventArgs e)
		{
			// Assigning rather than appending starts HelpText afresh, so repeated clicks do not
			// stack copies; the example table opened here stays unclosed until its rows are added.
			HelpText = @"<style type=""text/css"">courier {font-family: ""courier new""}</style><b><u>Basic Format Help</u></b><br>"
				+ @"This field must be filled out with pound signs - # - or alpha characters (typically A), and the appropriate spacer – either a dash (-) or a space ( ). If all "
				+ MaskDisplayName.ToLower() + " numbers begin with the same code, that code may be entered in this field, eliminating the need to enter that code each time you search for a "
				+ MaskDisplayName.ToLower() + " or add a new one.<br><br>The pound sign is used as a template to tell the program where to put the digits for your " + MaskDisplayName.ToLower()
				+ " numbers. The alpha character represents a letter that may be included in your " + MaskDisplayName.ToLower() + " numbers. Searching for a " + MaskDisplayName.ToLower()
				+ " number brings up this format, enabling you to just fill in the numbers.<br><br><b>Setting your " + MaskDisplayName.ToLower() + " number format up correctly is crucial to maintaining your "
				+ MaskDisplayName.ToLower() + " records.</b><br><br>The following table illustrates the proper way to set this field up to meet your needs."
				+ @"<table border=""2"" cellspacing=""0"" cellpadding=""4"" rules=""all"" style=""margin:1em 1em 1em 0; border:solid 1px #AAAAAA; border-collapse:collapse; background-color:#F9F9F9;font-size:95%; empty-cells:show;"">"
				+ @"<tr bgcolor=""lightgrey""><th> " + MelveTor.Tools.StringTools.ToTitleCase(MaskDisplayName) + " Format</th><th> " + MelveTor.Tools.StringTools.ToTitleCase(MaskDisplayName) + " Examples</th></tr>";
			// With several subscribers only the last one's list is used, since a multicast
			// delegate returns the result of its last call.
			if(OnGetFormatExamples != null)
			{
				ProcessFormatExamples(OnGetFormatExamples());
				// The table is closed here because ProcessFormatExamples only appends rows; the
				// built-in branch closes its own table.
				HelpText += "</table><br>";
			}
			else
			{
				HelpText += "<tr><td><div align=\"center\"><code>###-##-###-###</code></div></td><td><code>100-01-100-001 , 500-00-200-203 , 999-00-009-009 , ...</code></td></tr>"
						  + @"<tr><td> <div align=""center""><code>123-##-###-###</code></div></td><td><code>123-00-000-000 , 123-99-999-999 , 123-20-002-200 , ...</code></td></tr>"
						  + @"<tr><td> <div align=""center""><code>AAA-##-###-###</code></div></td><td><code>ABC-10-300-004 , DEF-99-999-999 , XYZ-30-003-333 , ...</code></td></tr>"
						  + @"</table><br>";
			}
			// Without advanced help the click is passed on with only the basic text.
			if(!ShowAdvancedHelp)
			{
				base.OnClick(e);
				return;
			}
			// "&amp;", "&lt;" and "&gt;" are HTML escapes, so the table shows the literal &, < and
			// > mask symbols.
			HelpText += @"<b><u>Advanced Format Help</u></b><br>The table below should be used for users who wish "
					  + @"to accomplish more detailed " + MelveTor.Tools.StringTools.ToTitleCase(MaskDisplayName) + " Formats. The following table lists all the recognized "
					  + @"format symbols which can be used to achieve a wide range of various formats.<br><br>"
					  + @"<table border=""2"" cellspacing=""0"" cellpadding=""4"" rules=""all"" style=""margin:1em 1em 1em 0; border:solid 1px #AAAAAA; border-collapse:collapse; background-color:#F9F9F9; font-size:95%; empty-cells:show;"">"
					  + @"<tr bgcolor=""lightgrey""><th> Format symbol</th><th> Description</th></tr>"
					  + @"<tr><td> <div align=""center""><code>0</code></div></td><td> Digit, required. This symbol will accept any single digit between 0 and 9.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>9</code></div></td><td> Digit or space, optional.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>#</code></div></td><td> Digit or space, optional. Plus (+) and minus (-) signs are allowed.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>L</code></div></td><td> Letter, required. Restricts input to the letters a-z and A-Z.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>?</code></div></td><td> Letter, optional. Restricts input to the letters a-z and A-Z.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>&amp;</code></div></td><td> Character, required.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>C</code></div></td><td> Character, optional.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>A</code></div></td><td> Alphanumeric, optional.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>a</code></div></td><td> Alphanumeric, optional.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>.</code></div></td><td> Decimal placeholder.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>,</code></div></td><td> Thousands placeholder.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>:</code></div></td><td> Time separator.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>/</code></div></td><td> Date separator.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>$</code></div></td><td> Currency symbol.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>&lt;</code></div></td><td> Shift down. Converts all characters that follow to lowercase</td></tr>"
					  + @"<tr><td> <div align=""center""><code>&gt;</code></div></td><td> Shift up. Converts all characters that follow to uppercase.</td></tr>"
					  + @"<tr><td> <div align=""center""><code>\</code></div></td><td> Escape. Escapes a format symbol, turning it into a literal (This will mainly be used if you wish to harcode a '0' or a '9' in your "
					  + MaskDisplayName + " Format.</td></tr>"
					  + "<tr><td> All other characters</td><td> All other symbols will appear as themselves within the " + MaskDisplayName
					  + " Format. These symbols will always occupy a static position in the format, and cannot be moved or deleted by the user.</td></tr>"
					  + "</table>";
			// Base click handling runs only after HelpText is fully built.
			base.OnClick(e);
		}

		/// <summary>
		/// Appends one table row per example; entries with a null or empty mask are skipped, and
		/// both values go into the HTML as given.
		/// </summary>
		private void ProcessFormatExamples(List<MaskFormatExample> formatExamples)
		{
			foreach(MaskFormatExample formatExample in formatExamples)
			{
				if(string.IsNullOrEmpty(formatExample.MaskExample))
				{
					continue;
				}

				HelpText += "<tr><td><div align=\"center\"><code>" + formatExample.MaskExample + "</code></div></td><td><code>" + formatExample.ExampleUsingMask + "</code></td></tr>";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		#endregion Control Events
	}

	/// <summary>
	/// Pair returned by OnGetFormatExamples suppliers and fixed at construction; MaskExample fills
	/// the first column and ExampleUsingMask the second.
	/// </summary>
	public class MaskFormatExample
	{
		private string _MaskExample = string.Empty;
		private string _ExampleUsingMask = string.Empty;

		public string MaskExample { get { return _MaskExample; } }

		public string ExampleUsingMask { get { return _ExampleUsingMask; } }

		public MaskFormatExample(string maskFormat, string exampleUsingMask)
		{
			_MaskExample = maskFormat;
			_ExampleUsingMask = exampleUsingMask;
		}
	}
}
