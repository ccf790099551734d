/*
 * Drives a dialog where the user moves records from a table into the right side of a picker.
 * Depending on the action passed to the constructor, it then creates online accounts for those
 * records, links them to existing online accounts, or adds them to an online security group. The
 * constructor reshapes the designer layout for that action and binds the picker. OnLoad then
 * decides tech support mode, fills the group combo when groups are needed, and applies the picker
 * filter. When the dialog closes with DialogResult OK, OnClosing runs RunProcess: validate, log
 * in, build NordevexUser requests, preview in a results form, then perform the operation. In
 * creation and linking, returned user names are written into the shared DataTable and saved in one
 * transaction; the cached userCredentials are shared by login, tool creation and the test email.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using static LanbeLia.Settings.ApplicationGlobal;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Web;
using MelveTor.Web.DataSets;
using MelveTor.Web.Tools;
using MelveTor.WebDataService;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Security.Cryptography;
using LanbeLia.UserInterface;
using static LanbeLia.UserInterface.ControlTools;
using ManipulateNORDEVEXAcountsAction = MelveTor.Web.Tools.AccountCreationTools.ManipulateNORDEVEXAcountsAction;

#endregion Using Directives

namespace LanbeLia.Web.Common
{
	public partial class MassCreateNORDEVEXAccountsForm : BRALANORForm
	{
		#region Public Properties

		/// <summary>
		/// Exposes the designer's picker; ValidateOptions also reads the picker's left grid through
		/// this property to name records in its error messages.
		/// </summary>
		public BTablePicker Picker
		{
			get
			{
				return pickerBRALANORUsers;
			}
		}

		/// <summary>
		/// Column holding each record's email address, read per row by ValidateOptions and
		/// GetNewNORDEVEXUserList and used in the creation filter; assigning the current value
		/// again does nothing.
		/// </summary>
		public string	EmailAddressColumnName
		{
			get
			{
				return _EmailAddressColumnName;
			}
			set
			{
				if(_EmailAddressColumnName == value)
				{
					return;
				}

				_EmailAddressColumnName = value;
			}
		}

		/// <summary>
		/// Column holding the full name passed to the request factory and to GetPassword;
		/// ValidateOptions requires it to be non-empty except when linking.
		/// </summary>
		public string	FullNameColumnName
		{
			get
			{
				return _FullNameColumnName;
			}
			set
			{
				if(_FullNameColumnName == value)
				{
					return;
				}

				_FullNameColumnName = value;
			}
		}

		/// <summary>
		/// Column used to find a record again with DataTable.Select when results come back; the
		/// value is appended without quotes, e.g. "id = 42".
		/// </summary>
		public string	IdColumnName
		{
			get
			{
				return _IdColumnName;
			}
			set
			{
				if(_IdColumnName == value)
				{
					return;
				}

				_IdColumnName = value;
			}
		}

		#endregion Public Properties

		#region Private Fields

		/// <summary>
		/// True when the tech support safeguards apply; set only in VerifyInternalTestMachineAsync
		/// and read by GetAccountCreationTools to decide whether registration emails are sent and
		/// to which address.
		/// </summary>
		private bool														techSupportMode;
		/// <summary>
		/// Whether the last UpdateGroupNamesCombo found a group flagged as default for the current
		/// application; the commit handler uses it to refuse checking ckShowDefaultGroupsOnly.
		/// </summary>
		private bool														hasDefaultGroup;
		/// <summary>
		/// Cached by LoginIfNecessary; once it holds a unitId other than -1, later calls skip the
		/// login dialog. GetAccountCreationTools dereferences it, so a successful login must come
		/// first.
		/// </summary>
		private UserCredentials												userCredentials;
		private string														_EmailAddressColumnName			= "emailAddress";
		private string														_FullNameColumnName				= "name";
		private string														_IdColumnName					= "id";
		private string														workerTypeName					= string.Empty;
		/// <summary>
		/// Column holding the existing online user name of each record; an empty value means the
		/// record is not linked, which drives the picker filters, the validation counts and the
		/// write-back of results.
		/// </summary>
		private string														isUserNameField					= string.Empty;
		private DataTable													tableBRALANORUsers					= null;
		/// <summary>
		/// Maps picker field names to column names; SetupPicker turns each pair into one picker
		/// column.
		/// </summary>
		private Dictionary<string, string>									dictPickerFieldNamesAndColumnNames	= null;
		private DatabaseConnectionInformation								dbInfo								= null;
		/// <summary>
		/// Default only; the constructor always overwrites it with the caller's action.
		/// </summary>
		private ManipulateNORDEVEXAcountsAction									manipulateNORDEVEXAcountsAction			= ManipulateNORDEVEXAcountsAction.MassCreateAccounts;

		#endregion Private Fields

		#region Constructors

		public MassCreateNORDEVEXAccountsForm(DatabaseConnectionInformation dbInfo, string workerTypeName, string isUserNameField, DataTable tableBRALANORUsers, Dictionary<string, string> dictPickerFieldNamesAndColumnNames, ManipulateNORDEVEXAcountsAction manipulateNORDEVEXAcountsAction )
		{
			// InitializeComponent has to run first because every branch below edits designer
			// controls. The three branches reuse the password group box: group mode turns the
			// combo into a group list, link mode hides the combo, and creation mode lists password
			// styles.
			InitializeComponent();	
			this.manipulateNORDEVEXAcountsAction = manipulateNORDEVEXAcountsAction;

			// Hidden and disabled by default; only the group membership branch turns it back on.
			ckShowDefaultGroupsOnly.Visible = false;
			ckShowDefaultGroupsOnly.Enabled = false;
			if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly )
			{
				ckShowDefaultGroupsOnly.Visible = true;
				ckShowDefaultGroupsOnly.Enabled = true;
				Text = "Mass add JALTARO Online User to Security Group";
				gpPasswordCreation.Text = "JALTARO Online User Groups";
				bLabel4.Text = "Group Name:";
				// The designer items are cleared here; UpdateGroupNamesCombo fills in the groups
				// during OnLoad.
				comboPassword.Items.Clear();
				lbPasswordDescription.Text = "This tool displays application specific JALTARO Online User Groups and allows eligible JALTARO Online user accounts to be added into the group.";
				lbPasswordDescription.Visible = true;
			}
			else if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers )
			{
				comboPassword.Visible = false;
				bLabel4.Visible = false;

				// With the combo and its label hidden, the description moves into the label's
				// place and is widened by 30 pixels to use the freed space.
				lbPasswordDescription.Location = bLabel4.Location;
				gpPasswordCreation.Text = "Mass link Users";
				lbPasswordDescription.Text = "This tool compares the email addresses associated with BRALANOR user accounts to existing BS&&A Online user accounts and links the two as appropriate.";
				lbPasswordDescription.Width = lbPasswordDescription.Width + 30;
				lbPasswordDescription.Visible = true;
				Text = "Mass Link Existing JALTARO Online User Accounts to BRALANOR User";

				btnSendTestEmail.Visible = btnSendTestEmail.Enabled = false;
			}
			else 
			{
				ckFilterNordevexAccount.Visible = true;
				ckFilterEmailAddress.Visible = true;

				// The checkbox texts are rebuilt from workerTypeName so they name the caller's
				// record type; "&&" shows as a single ampersand in a WinForms label.
				ckFilterNordevexAccount.Text =	"Only Display " + MelveTor.Tools.StringTools.MakePlural( workerTypeName.ToTitleCase() ) + " Without An Existing BS&&A Online Account Association";
				ckFilterEmailAddress.Text = "Only Display " + MelveTor.Tools.StringTools.MakePlural( workerTypeName.ToTitleCase() ) + " With An Email Address";
				gpPasswordCreation.Text = "Creation Options";

				comboPassword.Items.Clear();
				// IndexBased plus SelectedIndex 0 makes the first password style the default.
				// Descriptions is indexed by the same position, so it must stay the same length as
				// Values.
				comboPassword.IndexBased = true;
				comboPassword.Items.AddRange(AccessMyGovPasswordTypeStrings.Values);
				comboPassword.SelectedIndex = 0;
				lbPasswordDescription.Text = AccessMyGovPasswordTypeStrings.Descriptions[comboPassword.SelectedIndex];
			}

			// The fields are assigned before SetupPicker runs, because it reads both the
			// dictionary and the table.
			this.dbInfo							= dbInfo;
			this.isUserNameField				= isUserNameField;
			this.workerTypeName					= workerTypeName;
			this.tableBRALANORUsers					= tableBRALANORUsers;
			this.dictPickerFieldNamesAndColumnNames		= dictPickerFieldNamesAndColumnNames;
            btnSendTestEmail.Click += BtnSendTestEmailOnClick;
			
			SetupPicker();						
			
			// Routes value commits from the form's controls to the handler that refreshes the
			// description, the group list and the picker filter.
			CommitControlData += MassCreateNORDEVEXAccountsForm_CommitControlData;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Sets techSupportMode and shows or removes the tech support box. Group and link modes
		/// never enter tech support mode. Creation mode asks BRALANOREmailTools whether the current
		/// machine qualifies and receives the reason in errorMessage.
		/// </summary>
		private void VerifyInternalTestMachineAsync()
		{
			string errorMessage = string.Empty;

			if( manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly || manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers )
			{
				techSupportMode = false;
			}
			else
			{
				techSupportMode = BRALANOREmailTools.IsCurrentMachineBRALANORMachine(out errorMessage);
			}

			if (!techSupportMode)
			{
				groupBoxTechSupport.Visible = false;
				// Shrinks the form by the box height (97 in the designer) so the hidden box leaves
				// no gap; the bottom-anchored picker, line and buttons move up with the form's
				// bottom edge.
				Height = Height - groupBoxTechSupport.Height;
			}
			else
			{
				techSupportMode = true;
				// Starts from the most restrictive settings: emails are held back and not sent to
				// real addresses until the user changes these boxes.
				ckUseRealEmailAddresses.Checked = false;
				ckDoNotSend.Checked = true;

				// The help text is HTML, and each detected reason is added as one list item inside
				// the UL.
				llHelp.HelpText = "<p>If the " + ApplicationTypeStrings.GetString(ApplicationConstants.ApplicationType) + " system detects that you are possibly running the program as a tech support user, it will attempt to safeguard against sending emails to people while the program is being used at BS&amp;A Software.  The reasons currently detected are listed below.  If you are a " + ApplicationTypeStrings.GetString(ApplicationConstants.ApplicationType) + " customer and you believe you should not be seing this, please feel free to contact technical support for help resolving the issue.</p>" + "Reasons:<UL>";

				if (!errorMessage.IsNullOrEmpty())
				{
					llHelp.HelpText += "<LI>";
					llHelp.HelpText += errorMessage;
				}

				llHelp.HelpText += "</UL>";

				// Sample address shown in the alternate email box; GetAccountCreationTools passes
				// whatever the box holds as the alternate registration address.
				tbAlternateEmail.Text = "YourName@company.example";
			}
		}

		/// <summary>
		/// Adds one text column per dictionary entry, with the key as field name and header and the
		/// value as bound column, then binds the table to the picker.
		/// </summary>
		private void SetupPicker()
		{
			foreach(KeyValuePair<string, string> kvp in dictPickerFieldNamesAndColumnNames)
			{
				pickerBRALANORUsers.AddColumn(kvp.Key, kvp.Value, MelveTor.GridColumnTypes.TextBox, kvp.Key);
			}

			pickerBRALANORUsers.SetDataTable(tableBRALANORUsers);
		}

		/// <summary>
		/// Index 0 means "No Default Password" and yields an empty string. Any other index returns
		/// the lower-cased, trimmed name passed through DataEncryptor.Encrypt.
		/// </summary>
		private string GetPassword(string name)
		{
			if (comboPassword.SelectedIndex == 0)
				return string.Empty;

			return DataEncryptor.Encrypt( name.ToLower().SafeTrim() );
		}

		/// <summary>
		/// Applies the same filter to both sides of the picker. Group mode shows only linked
		/// records and link mode only unlinked ones. Creation builds the filter from the two
		/// checkboxes: with both checked and the default email column it becomes
		/// "&lt;userNameField&gt; = '' AND emailAddress &lt;&gt; ''", and with neither checked it
		/// is empty.
		/// </summary>
		private void UpdatePickerFilter()
		{
			if( manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly )
			{
				pickerBRALANORUsers.WhereClauseLeft = isUserNameField + " <> ''";
				pickerBRALANORUsers.WhereClauseRight = isUserNameField + " <> ''";
				return;
			}
			else if ( manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers )
			{
				pickerBRALANORUsers.WhereClauseLeft = isUserNameField + " = ''";
				pickerBRALANORUsers.WhereClauseRight = isUserNameField + " = ''";
				return;
			}
			string rightString = string.Empty;

			if(ckFilterNordevexAccount.Checked)
			{
				rightString = isUserNameField + " = ''";
			}

			if(ckFilterEmailAddress.Checked)
			{
				if(!rightString.IsNullOrEmpty())
				{
					rightString += " AND ";
				}
				rightString += EmailAddressColumnName + " <> ''";
			}
			pickerBRALANORUsers.WhereClauseRight = rightString;
			pickerBRALANORUsers.WhereClauseLeft = rightString;

		}
			
		/// <summary>
		/// A missing group or an empty selection returns at once. Problems found per row are
		/// instead combined into one ErrorCode, so the user sees all of them together. A question
		/// box answered with anything but Yes also becomes a failure.
		/// </summary>
		private ErrorCode ValidateOptions()
		{
			string message = string.Empty;

			if( manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly )
			{
				if(comboPassword.SelectedIndex == -1)
				{
					return new ErrorCode( false, "No group has been selected." );
				}
				else
				{
					// Group entries are DisplayValuePair objects added by UpdateGroupNamesCombo; a
					// missing pair or a negative id counts as no group selected.
					DisplayValuePair selectedNode			= comboPassword.Items[comboPassword.SelectedIndex] as DisplayValuePair;

					if(selectedNode.IsNull() || selectedNode.Value.ToType<int>() < 0)
					{
						return new ErrorCode( false, "No group has been selected.");
					}
				}
			}

			DataTable dt										= pickerBRALANORUsers.GetRightDataTable();

			// The empty-selection message names what the current mode would have done with the
			// records.
			if(dt.Rows.Count == 0)
			{
				if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly)
				{
					return new ErrorCode(false, "No user have been selected to be added to the group.");
				}
				else if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers)
				{
					return new ErrorCode(false, "No user have been selected to link to existing JALTARO Online users.");
				}
				else
				{
					return new ErrorCode(false, "No user have been selected for JALTARO Online account creation.");
				}
			}

			ErrorCode ec = new ErrorCode(); 

			if(manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly )
			{
				// Counts selected records with an empty user name; in group mode these have no
				// online account to add, so the user is asked whether to go on without them.
				int numUsersFound									= dt.Compute("Count(" + isUserNameField + ")", isUserNameField + " = ''").ToType<int>();

				if(numUsersFound > 0)
				{
					// One record gets the singular form of workerTypeName, any other count the
					// plural.
					string duplicateErrorMessage		= MelveTor.Tools.StringTools.MakePlural( workerTypeName.ToLower() );

					if (numUsersFound == 1)
					{
						duplicateErrorMessage = MelveTor.Tools.StringTools.MakeSingular( workerTypeName.ToLower() );
					}

					if(BMessageBox.Show
						(
							"You have selected " + numUsersFound.ToString() + " " + duplicateErrorMessage + " that dot not an JALTARO Online association.  These accounts will not be added to any groups.  Are you sure you wish to continue?",
							"Mass Create JALTARO Online Users",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question
						) != DialogResult.Yes
					)
					{
						return new ErrorCode( false, numUsersFound.ToString() + " " + duplicateErrorMessage + " not associated with an JALTARO Online account selected." );
					}
				}

			}
			else
			{
				// Here the count is of records that are already linked. Creation asks before it
				// possibly changes their user names, while linking skips the question through the
				// short-circuit and carries on.
				int numUsersFound									= dt.Compute("Count(" + isUserNameField + ")", isUserNameField + " <> ''").ToType<int>();

				if(numUsersFound > 0)
				{
					string duplicateErrorMessage		= MelveTor.Tools.StringTools.MakePlural( workerTypeName.ToLower() );
					if (numUsersFound == 1)
					{
						duplicateErrorMessage = MelveTor.Tools.StringTools.MakeSingular( workerTypeName.ToLower() );
					}

					if( manipulateNORDEVEXAcountsAction != ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers && BMessageBox.Show
						(
							"You have selected " + numUsersFound.ToString() + " " + duplicateErrorMessage + " that already have an JALTARO Online association.  This may change the JALTARO Online user name for that record.  Are you sure you wish to continue?",
							"Mass Create JALTARO Online Users",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question
						) != DialogResult.Yes
					)
					{
						return new ErrorCode( false, numUsersFound.ToString() + " " + duplicateErrorMessage + " already associated with an JALTARO Online account was selected." );
					}
				}

				// Trimmed addresses seen so far. List.Contains compares exactly and is
				// case-sensitive, so "A@x" and "a@x" are not treated as duplicates.
				List<string> listEmails						= new List<string>();

				foreach(DataRow dr in dt.Rows)
				{
					string email						= dr[EmailAddressColumnName].ToType<string>().Trim();
					string name							= dr[FullNameColumnName].ToType<string>().Trim();

					if(email.IsNullOrEmpty())
					{
						// The record is named by the value of the left grid's first column, read
						// from the right-side row through that column's DataPropertyName.
						ec.CombineErrorCode( new ErrorCode( false, MelveTor.Tools.StringTools.MakeSingular(StringExtensions.ToTitleCase( this.workerTypeName)) + " '" + dr[Picker.gridLeftTable.Columns[0].DataPropertyName].ToType<string>() + "' does not have an email address. An email address is required."));
					}
					if(manipulateNORDEVEXAcountsAction != ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers && name.IsNullOrEmpty())
					{
						ec.CombineErrorCode( new ErrorCode( false, MelveTor.Tools.StringTools.MakeSingular(StringExtensions.ToTitleCase( this.workerTypeName)) + " '" + dr[Picker.gridLeftTable.Columns[0].DataPropertyName].ToType<string>() + "' does not have a name set. A name is required."));
					}
					// The duplicate email check runs in creation and link modes, and only for rows
					// that have an address.
					if( manipulateNORDEVEXAcountsAction != ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly && !email.IsNullOrEmpty())
					{
						if(listEmails.Contains(email))
						{
							ec.CombineErrorCode( new ErrorCode( false, MelveTor.Tools.StringTools.MakeSingular(StringExtensions.ToTitleCase( this.workerTypeName)) + " '" + dr[Picker.gridLeftTable.Columns[0].DataPropertyName].ToType<string>() + "' uses the email address '" + email + "' which is already in use by another user.  Each JALTARO Online user must have their own email address."));
						}
						else
						{
							listEmails.Add(email);
						}
					}										
				}
			}

			return ec;
		}
			
		/// <summary>
		/// Runs the steps in a fixed order and stops at the first failure: validate, log in, build
		/// the user list, create the tools, preview, show the results form, perform. The operation
		/// runs only if the results form returns OK. Any other answer yields a failure with no
		/// message text, so OnClosing keeps the dialog open without showing an error.
		/// </summary>
		private ErrorCode RunProcess()
		{
			ErrorCode ec										= ValidateOptions();

			if(!ec.Success)
			{
				return ec;
			}

			ec													= LoginIfNecessary();

			if(!ec.Success)
			{
				return ec;
			}
			
			List<NordevexUser> listNewNORDEVEXUsers = null;
			ec													= GetNewNORDEVEXUserList(out listNewNORDEVEXUsers);

			if(!ec.Success)
			{
				return ec;
			}

			AccountCreationTools accountCreationTools			= GetAccountCreationTools(listNewNORDEVEXUsers);			

			if(manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.MassCreateAccounts)
			{
				ec												= accountCreationTools.PreviewMassAccessMyGovAccountCreation();
			}
			else if(manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers )
			{
				ec												= accountCreationTools.PreviewRetrieveUnlinkedUsers();
			}
			else
			{
				ec												= accountCreationTools.PreviewSetGroupMembership();
			}
			

			if(!ec.Success)
			{
				// Puts a general preview message in front of the service's own error details.
				return new ErrorCode( false, "An error has occurred while generating the account preview.  Please try again later or contact JALTARO support for assistance").CombineErrorCode( ec );
			}
			
			using (MassCreateNORDEVEXAccountsResultsForm massCreateResultsForm = new MassCreateNORDEVEXAccountsResultsForm( workerTypeName, accountCreationTools, manipulateNORDEVEXAcountsAction ) )
			{
				if(massCreateResultsForm.ShowDialog() == DialogResult.OK)
				{
					if(manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly)
					{
						ec												= accountCreationTools.PerformSetGroupMembership();
						
						if(!ec.Success)
						{
							return ec;
						}
						else
						{
							// Rows the service marked readyForCreation are counted as the accounts
							// added to the group.
							int numUpdated								= accountCreationTools.AccountRequestDataSet.IsAccountRequest.Compute("Count( username )", "readyForCreation = 1").ToType<int>();
										
							BMessageBox.Show( numUpdated + " JALTARO Online accounts were added to the selected group.",
							"Mass Add JALTARO Online Users To Group",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information ); 

							return new ErrorCode( true );
						}
					}
					else if(manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers)
					{
						ec												= accountCreationTools.PerformRetrieveUnlinkedUsers();
						
						if(!ec.Success)
						{
							return ec;
						}
						else
						{
							int numUpdated								= 0;

							try
							{
								// Only rows that are ready and have a non-empty result are written
								// back; the result becomes the record's value in isUserNameField.
								foreach( IsAccountRequestDataSet.IsAccountRequestRow dr in accountCreationTools.AccountRequestDataSet.IsAccountRequest )
								{
									if(dr.readyForCreation && !dr.result.IsNullOrEmpty())
									{
										DataRow[] foundRows	= tableBRALANORUsers.Select( IdColumnName + " = " + dr.recordId.ToString() );

										if(foundRows.Length > 0)
										{
											foundRows[0][isUserNameField] = dr.result;
											numUpdated			+= 1;
										}
									}
								}
							
								// All write-backs are saved together through SaveChangesToDatabase
								// after the loop.
								ec								= SaveChangesToDatabase();

								if(!ec.Success)
								{
									return ec;
								}

								// numFound only picks the singular or plural wording; the number
								// shown is numUpdated.
								int numFound					= accountCreationTools.AccountRequestDataSet.IsAccountRequest.Compute("Count( username )", "readyForCreation = 1").ToType<int>();
								string workerName				= MelveTor.Tools.StringTools.MakePlural( workerTypeName.ToLower() );

								if( numFound == 1)
								{
									workerName					= MelveTor.Tools.StringTools.MakeSingular( workerTypeName.ToLower() );
								}

								BMessageBox.Show( numUpdated + " " + workerName + " updated with an associated JALTARO Online user name.",
								"Mass Link Existing JALTARO Online User Accounts Results",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information ); 


								return new ErrorCode( true );
							}
							catch( Exception e)
							{
								return new ErrorCode(e);
							}
						}
					}
					else
					{
						int numCreated								= 0;
						string message								= string.Empty;

						// CreateAccounts writes the new user names back and saves them, and
						// returns the service's message and insert count for the summary box.
						ec											= CreateAccounts(accountCreationTools, out numCreated, out message);

						if(!ec.Success)
						{
							return ec;
						}
						else
						{
							BMessageBox.Show(message + " - " + numCreated + " JALTARO Online accounts were created.",
							"Mass Link Existing JALTARO Online User Accounts to BRALANOR User",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information ); 

							return new ErrorCode( true );
						}
					}
				}
				else
				{
					return new ErrorCode( false );
				}
			}
		}

		/// <summary>
		/// Builds the service helper from the cached credentials, so LoginIfNecessary must have
		/// succeeded first. Emails are sent unless tech support mode is on and DO NOT SEND is
		/// checked. The alternate address is used only in tech support mode with real addresses
		/// unchecked. Outside tech support mode, emails go to the real addresses.
		/// </summary>
		private AccountCreationTools GetAccountCreationTools(List<NordevexUser> listUsers)
		{

			AccountCreationTools actd			= new AccountCreationTools( listUsers, ApplicationDatabaseSettings.GetNordevexWebServiceAddress(), userCredentials, userCredentials.unitId.ToType<int>() );

			actd.OptionsRow.sendRegistrationEmails	= !techSupportMode || !ckDoNotSend.Checked;
			actd.OptionsRow.alternateEmailForRegistrations = tbAlternateEmail.Text;
			actd.OptionsRow.useAlternateEmailForRegistrations =	!ckUseRealEmailAddresses.Checked && techSupportMode;
			actd.OptionsRow.addPermissionsForPayroll = false;
			return actd;
		}
			
		/// <summary>
		/// Performs the creation and reads the single result row the service returns. A failed
		/// result combines the overall message with one entry per row that was not ready. A
		/// successful one with inserted records writes each ready row's userName back and saves.
		/// With any other number of result rows, the perform step's ErrorCode is returned and both
		/// outputs stay at their defaults.
		/// </summary>
		private ErrorCode CreateAccounts(AccountCreationTools accountCreationTools, out int numCreated, out string creationMessage)
		{
			numCreated											= 0;
			creationMessage										= string.Empty;

			ErrorCode ec										= accountCreationTools.PerformMassAccessMyGovAccountCreation();

			if(!ec.Success)
			{
				return ec;
			}
			
			if(accountCreationTools.AccountRequestDataSet.IsAccountRequestResult.Count == 1) 
			{
				if(!accountCreationTools.AccountRequestDataSet.IsAccountRequestResult[0].successful)
				{ 
					ec								= new ErrorCode(false, "Creating accounts failed with the following error: " + accountCreationTools.AccountRequestDataSet.IsAccountRequestResult[0].message);

					foreach(MelveTor.Web.DataSets.IsAccountRequestDataSet.IsAccountRequestRow dr in accountCreationTools.AccountRequestDataSet.IsAccountRequest)
					{
						if(!dr.readyForCreation)
						{
							ec.CombineErrorCode( new ErrorCode( false, dr.fullName + ": " +  dr.result ) );
						}
					}
					return ec;					
				}
				else
				{
					if(accountCreationTools.AccountRequestDataSet.IsAccountRequestResult[0].recordsInserted > 0 ) 
					{
						foreach(IsAccountRequestDataSet.IsAccountRequestRow dr in accountCreationTools.AccountRequestDataSet.IsAccountRequest)
						{
							DataRow[] foundRows = tableBRALANORUsers.Select( IdColumnName + " = " + dr.recordId.ToString() );

							if(foundRows.Length > 0 && dr.readyForCreation)
							{
								foundRows[0][isUserNameField] = dr.userName;
							}
						}

						ec.CombineErrorCode( SaveChangesToDatabase() );
					}

					// The message and count are reported only when the save also succeeded.
					if(ec.Success)
					{
						creationMessage							= accountCreationTools.AccountRequestDataSet.IsAccountRequestResult[0].message;
						numCreated								= accountCreationTools.AccountRequestDataSet.IsAccountRequestResult[0].recordsInserted.ToType<int>();
					}
				}
			}
			return ec;
		}
		/// <summary>
		/// Turns each selected row into a NordevexUser through the request factory. groupId stays
		/// -1 except in group mode, where it comes from the selected combo pair after
		/// ValidateOptions has already rejected a missing selection. ForSetAccount is set for the
		/// group and link modes.
		/// </summary>
		private ErrorCode GetNewNORDEVEXUserList(out List<NordevexUser> listNewNORDEVEXUsers)
		{
			int groupId					= -1;
			ErrorCode ec;

			if( manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly)
			{
				DisplayValuePair selectedNode			= comboPassword.Items[comboPassword.SelectedIndex] as DisplayValuePair;
				groupId									= selectedNode.Value.ToType<int>();
			}

			listNewNORDEVEXUsers								= new List<NordevexUser>();
			NordevexUserRequestFactory nordevexUserRequestFactory = new NordevexUserRequestFactory();
			nordevexUserRequestFactory.ForSetAccount			= manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly || manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers;

			ec											= new ErrorCode(true);

			DataTable dt								= pickerBRALANORUsers.GetRightDataTable();

			foreach(DataRow dr in dt.Rows)
			{
				string fullName							= dr[FullNameColumnName].ToType<string>();
				long id									= dr[IdColumnName].ToType<long>();
				string email							= dr[EmailAddressColumnName].ToType<string>();

				ErrorResult<NordevexUser> errorResult		= nordevexUserRequestFactory.CreateNordevexUserRequest(id, fullName, email);

				// Factory failures are collected, and the row skipped, only in creation mode; in
				// group and link modes the row's Result is added whatever its ErrorCode says.
				if(!errorResult.ErrorCode.Success && manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.MassCreateAccounts)
				{
					ec.CombineErrorCode(errorResult.ErrorCode);
				}
				else
				{
					NordevexUser nordevexUser							= errorResult.Result;

					nordevexUser.Password						= GetPassword(fullName);
					nordevexUser.GroupID							= groupId;
					// The existing user name goes with each request, so the service can tell
					// linked records from new ones.
					nordevexUser.ExistingNORDEVEXUserName				= dr[isUserNameField].ToType<string>();
					listNewNORDEVEXUsers.Add(nordevexUser);
				}
			}
			return ec;
		}

        /// <summary>
        /// Logs in if needed, asks the user to confirm the account name, then sends a preview
        /// registration email on a background worker behind a marquee progress dialog. The tools
        /// object is passed as the worker argument, and the result comes back as an
        /// ErrorResult&lt;string&gt; holding the address used.
        /// </summary>
        private void BtnSendTestEmailOnClick(object sender, EventArgs eventArgs)
        {
            ErrorCode ec = LoginIfNecessary();
            if (!ec.Success)
                return;

            var question =
                BMessageBox.ShowYesNoQuestion(string.Format("This will send a registration email to the email address listed on your JALTARO Online user account ({0}). Is this the correct username?", userCredentials.userName));
            if (question != DialogResult.Yes)
                return;

            var tools = new AccountCreationTools(new List<NordevexUser>(), ApplicationDatabaseSettings.GetNordevexWebServiceAddress(), userCredentials, WebFormsTools.GetUnitId().Result);
            using (var progress = new ProgressDialog("Sending email...", "Sending..", tools))
            {
                progress.Style = ProgressBarStyle.Marquee;
                progress.BackgroundWorker.DoWork += (o, args) => args.Result = (args.Argument as AccountCreationTools).PreviewRegistrationEmail();
                progress.BackgroundWorker.RunWorkerCompleted += (o, args) =>
                    {
                        var result = args.Result as ErrorResult<string>;
                        if (!result.Success)
                            BMessageBox.ShowError(result.ErrorCode, true, "Error", false);

                        else
                            BMessageBox.ShowInformation("Successfully sent test registration email to: " + result.Result);

                    };
                progress.ShowDialog();
            }
        }

		/// <summary>
		/// Opens a new connection and saves tableBRALANORUsers inside one transaction, keyed on the
		/// literal column name "id" rather than IdColumnName. Any exception rolls the transaction
		/// back and becomes the returned error message.
		/// </summary>
		private ErrorCode SaveChangesToDatabase()
		{
			ErrorCode ec										= new ErrorCode(true);

			using( LorreviaConnection dbConn						= new LorreviaConnection( dbInfo ) )
			{
				dbConn.Open();
				IDbTransaction dbTrans							= dbConn.BeginTransaction();

				try
				{
					DataSetTools.SaveDataTableToDatabase(dbConn, dbTrans, "id", tableBRALANORUsers);
					dbTrans.Commit();
				}
				catch (Exception exc)
				{
					dbTrans.Rollback();
					ec											= new ErrorCode(false, exc.Message);
				}
			}

			return ec;
		}

		#endregion Methods

		#region Event Handlers

		/// <summary>
		/// Called when a control commits a value; setting e.Cancel rejects the change. In creation
		/// mode a new combo choice updates the description. In group mode, toggling the
		/// default-groups box reloads the combo, and checking it is refused when no default group
		/// exists. Either filter box reapplies the picker filter.
		/// </summary>
		private void MassCreateNORDEVEXAccountsForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
		{
			if(control == comboPassword && manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.MassCreateAccounts) 
			{					
				lbPasswordDescription.Text				= AccessMyGovPasswordTypeStrings.Descriptions[comboPassword.SelectedIndex];				
			}
			if(control == ckShowDefaultGroupsOnly && manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly) 
			{
				if (ckShowDefaultGroupsOnly.Checked && !hasDefaultGroup)
				{
					BalloonTip.Show(ckShowDefaultGroupsOnly, "Error", "There are no default security groups set for the current application");
					e.Cancel = true;
					return;
				}

				if(!UpdateGroupNamesCombo())
				{
					e.Cancel = true;
					return;
				}
			}
			if (control == ckFilterEmailAddress || control == ckFilterNordevexAccount)
				UpdatePickerFilter();
		}
			

		/// <summary>
		/// Closing with OK runs the whole process first. A failure shows its combined message, if
		/// there is one, and cancels the close so the user can change the selection; any other
		/// DialogResult closes normally.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				ErrorCode ec = RunProcess();

				if (!ec.Success)
				{
					if (!ec.GetCombinedErrorString().IsNullOrEmpty())
					{
						LanbeLia.Tools.MiscTools.DisplayError(ec, false, false);
					}

					e.Cancel = true;
					return;
				}
				
				
			}

			base.OnClosing(e);
		}
        /// <summary>
        /// Returns at once when credentials with a real unit id are cached. Otherwise it fetches
        /// the unit id, shows the login dialog, and stores the returned credentials with that unit
        /// id. A failed or cancelled login leaves userCredentials unchanged.
        /// </summary>
        public ErrorCode LoginIfNecessary()
        {
            if (userCredentials != null && userCredentials.unitId != -1)
                return new ErrorCode(true);
            var unitIdResult = WebFormsTools.GetUnitId();
            if (!unitIdResult.ErrorCode.Success)
                return unitIdResult.ErrorCode;
            var unitId = unitIdResult.Result;

            using (
                var loginForm = new IsLoginForm(ApplicationDatabaseSettings.GetNordevexWebServiceAddress(),
                    ApplicationDatabaseSettings.DbInfo.ApplicationType, unitId.ToType<int>()))

            {
                loginForm.ShowDialog();
                if (!loginForm.Success)
                    return new ErrorCode(false,
                        "Could not log in as a unit administrator. Please make sure you have the appropriate permissions to view JALTARO Online users.");
                userCredentials = loginForm.Credentials;
                userCredentials.unitId = unitId;
                return new ErrorCode(true);
            }
        }
		#endregion Event Handlers

		/// <summary>
		/// VerifyInternalTestMachineAsync runs here, after the constructor, so the form already has
		/// its designer Height when the tech support box is removed. In group mode a failed group
		/// load closes the form right away.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			VerifyInternalTestMachineAsync();

			if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly)
			{
				bool result = UpdateGroupNamesCombo();
				if (!result)
				{
					Close();
					return;
				}
			}
			UpdatePickerFilter();
		}

		/// <summary>
		/// Logs in, asks the service for the unit's groups, and refills the combo with all groups
		/// or only those flagged as default for the current application. If the default filter
		/// leaves nothing, it unchecks the box and calls itself once to load every group. The inner
		/// call runs with the box unchecked, so the recursion never goes deeper than one level.
		/// </summary>
		private bool UpdateGroupNamesCombo()
		{
			ErrorCode ec = LoginIfNecessary();
			if (!ec.Success)
			{
                LanbeLia.Tools.MiscTools.DisplayError(ec, false, false);
                return false;
			}

            var factory = GetAccountCreationTools(new List<NordevexUser>());
            ec = factory.GetAccountGroupList();
            if (!ec.Success)
            {
                LanbeLia.Tools.MiscTools.DisplayError(ec, false, false);
                return false;
            }

            // With no default group, the checkbox is cleared so the loop below lists every group.
            if (factory.AccountRequestDataSet.IsUnitGroups.Count(r => r.isDefaultGroupForCurrentApp == 1) == 0)
            {
                hasDefaultGroup = false;
                ckShowDefaultGroupsOnly.Checked = false;
            }
            else
            {
                hasDefaultGroup = true;
            }
            comboPassword.Items.Clear();

            foreach (IsAccountRequestDataSet.IsUnitGroupsRow state in factory.AccountRequestDataSet.IsUnitGroups)
            {
                if (!ckShowDefaultGroupsOnly.Checked || state.isDefaultGroupForCurrentApp == 1)
                    comboPassword.Items.Add(new DisplayValuePair(state.GroupName, state.GroupID));
            }

            if (comboPassword.Items.Count == 0)
            {
                bool hasDefaultGroupModified = false;

                if (ckShowDefaultGroupsOnly.Checked)
                {
                    ckShowDefaultGroupsOnly.Checked = !ckShowDefaultGroupsOnly.Checked;
                    hasDefaultGroupModified = UpdateGroupNamesCombo();
                }

                if (!hasDefaultGroupModified)
                {
                    LanbeLia.Tools.MiscTools.DisplayError(new ErrorCode(false,  "No groups have been found for the current unit and application"), false, false);
                    return false;
                }
             }		
            // Selecting the first group keeps ValidateOptions and GetNewNORDEVEXUserList from seeing
            // index -1.
            if (comboPassword.Items.Count > 0)
                comboPassword.SelectedIndex = 0;
		    return true;
		}

		#region Nested Types

		/// <summary>
		/// Index-aligned arrays: Values[i] is shown in the combo and Descriptions[i] in the label.
		/// Index 0 matches NoDefaultPassword, which GetPassword treats as no password.
		/// </summary>
		public static class AccessMyGovPasswordTypeStrings
		{
			public static readonly string[] Values			= new string[] { "No Default Password" };
			public static readonly string[] Descriptions	= new string[] { "Upon clicking the activation link emailed to the user, they will be forced to create their own password." };
		}

		public enum AccessMyGovPasswordType
		{
			NoDefaultPassword = 0,
		}

		#endregion Nested Types
	}
}
