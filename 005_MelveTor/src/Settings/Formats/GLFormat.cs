using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace MelveTor.Settings.Formats
{
	/// <summary>
	/// Glnumber format settings. 
	/// </summary>
	[Serializable]
	public class GLFormat
	{
		#region STATIC FIELDS
		/// <summary>
		/// The '&amp;' mask character marks project positions. MaskWithoutProject and ProjectMask
		/// look for it, and DisplayMask shows it as '#'.
		/// </summary>
		private static readonly char projectMaskChar = '&';
		/// <summary>
		/// An uppercase F, D or A in String becomes this character in Mask. DisplayMask shows it as
		/// '#'.
		/// </summary>
		private static readonly char requiredDigitMaskChar = '0';
		/// <summary>
		/// A '#' or a lowercase f, d or a in String becomes this character in Mask. DisplayMask
		/// shows it as '_'.
		/// </summary>
		private static readonly char requiredDigitOrAlphaMaskChar = 'a';
		#endregion STATIC FIELDS

		/// <summary>
		/// Indicates whether this is a read-only instance of GLFormat, meaning it
		/// can not be changed after creation.
		/// 
		/// If this is a read-only format, methods that would result in a change (like
		/// setting the String property), will return immediately without modification
		/// to the object.
		/// </summary>
		[XmlIgnore]
		public bool ReadOnly
		{
			get { return _ReadOnly; }
			// Only the String setter checks this flag. When it is set, assigning String leaves
			// Mask and the segment strings unchanged.
			set
			{
				if (_ReadOnly == value) { return; }
				_ReadOnly = value;
			}
		}
		#region FIELDS
		private bool _ReadOnly;
		/// <summary>
		/// These defaults match what the String setter would build from "FFF-DDD-AAA.AAA", so a new
		/// instance is consistent before String is ever assigned.
		/// </summary>
		private string _Mask = "000-000-000.000";
		private string _String = "FFF-DDD-AAA.AAA";
		#region NEWDISPLAYSTUFF
		private string _Fund = "###";
		private string _Department = "###";
		private string _Account = "###.###";
		private string _Project = "";
		#endregion
		#endregion FIELDS

		#region PROPERTIES
		/// <summary>
		/// This is the corresponding string to show the user when asking
		/// them for input data. Template characters previously used as format masks will be converted
		/// to # -- since you no longer can enter 0 through 9. 
		/// </summary>
		[XmlIgnore]
		public string DisplayMask
		{
			get
			{
				// Both required-digit and project positions show as '#'. After this conversion the
				// user cannot tell which positions are project positions.
				var str = Mask.Replace(requiredDigitMaskChar, '#');
				str = str.Replace(projectMaskChar, '#');
				str = str.Replace(requiredDigitOrAlphaMaskChar, '_');
				return str;
			}
		}//end public property maskforuser

		/// <summary>
		/// This is a custom property used in generating the GL grid in the proper format
		/// </summary>
		[XmlIgnore]
		public string DisplayMaskWithoutProject
		{
			get
			{
				// MaskWithoutProject has no '&' left, so only two replacements are needed here.
				var str = MaskWithoutProject.Replace(requiredDigitMaskChar, '#');
				str = str.Replace(requiredDigitOrAlphaMaskChar, '_');
				return str;
			}
		}//end public property maskforuser

		[XmlIgnore]
		public string Mask
		{
			get
			{
				// A mask made only of "--." holds no entry positions at all. In that case this
				// getter reassigns String to the default format, which rebuilds Mask and every
				// segment string. A read-only instance ignores that assignment and returns the
				// separator-only mask.
				if (_Mask == "--.") { String = "FFF-DDD-AAA.AAA"; }
				return _Mask;
			}
			private set { _Mask = value; }
		}//end public property mask

		[XmlIgnore]
		public string MaskWithoutProject
		{
			get
			{
				var template = Mask;
				//we want to remove the project part, so find the first index of P
				int firstPLetterIndex = template.IndexOf(projectMaskChar);
				// Example: "000-000-000.000-&&&" has its first '&' at index 16.
				if (firstPLetterIndex < 0) { return template; }//no need to modify this mask at all

				//now find the first index of a non-project letter, moving to the left
				int firstNonProjectIndex = firstPLetterIndex;
				// This loop walks left to the last entry character before the project, so every
				// separator between that character and the project is dropped as well. In the
				// example it stops at index 14 and the cut keeps "000-000-000.000". If no entry
				// character lies before the first '&', the result is an empty string.
				for (int counter = firstPLetterIndex; counter >= 0; counter--)
				{
					if ((template[counter] == requiredDigitMaskChar) || (template[counter] == requiredDigitOrAlphaMaskChar))
					{
						firstNonProjectIndex = counter + 1;
						break;
					}
				}//end for loop

				//modify this template to be the part just before the project letter
				template = template.Substring(0, firstNonProjectIndex);

				return template;
			}//end get method
		}//end public property mask

		/// <summary>
		/// This GL string dictates how the GL Numbers will be formatted. You can only
		/// change this property by setting the .String Property. 
		/// </summary>
		public string String
		{
			// The getter trims, but ToString, Equals and GetHashCode use the untrimmed stored
			// value.
			get { return _String.Trim(); }
			set
			{
				if (this.ReadOnly) { return; }//if this is a readonly glformat, we can't modify it

				// The value is stored before the segment strings are rebuilt, and Mask is assigned
				// only after the loop. A null value throws at the Length check below, after
				// _String has already changed.
				_String = value;

				//reset the fund/dep/account/project strings
				Fund = "";
				Department = "";
				Account = "";
				Project = "";

				StringBuilder mk = new StringBuilder();
				// Each format character maps to exactly one mask character, so Mask always has the
				// same length as the assigned string. The only exception is a character that is
				// neither a mask letter nor one of the separators '-', '.' and ' '; such a
				// character is dropped from Mask. Example: "FFF-DDD-AAA.AAA" gives Mask
				// "000-000-000.000", Fund "###", Department "###" and Account "###.###".
				for (int i = 0; i < _String.Length; i++)
				{
					// Letters other than F, D, A and P pass char.IsLetter but fail IsMaskChar, so
					// they add nothing to Mask or to any segment.
					if (char.IsLetter(_String[i]) || _String[i] == '#')
					{
						if (IsMaskChar(_String[i]))
						{
							if (_String[i] == 'P' || _String[i] == 'p')
							{
								mk.Append(projectMaskChar);
							}
							else if (_String[i] == '#')
							{
								mk.Append(requiredDigitOrAlphaMaskChar);
							}
							else if (_String[i].ToString() == _String[i].ToString().ToUpper())
							{
								mk.Append(requiredDigitMaskChar);//require entry
							}
							else
							{
								mk.Append(requiredDigitOrAlphaMaskChar);
							}


							if (_String[i] == 'F') { Fund += "#"; }
							if (_String[i] == 'D') { Department += "#"; }
							if (_String[i] == 'A') { Account += "#"; }

							if (_String[i] == 'f') { Fund += "_"; }
							if (_String[i] == 'd') { Department += "_"; }
							if (_String[i] == 'a') { Account += "_"; }

							// Project positions always show as '#' in Project, whatever the case
							// of the letter.
							if (_String[i] == 'P' || _String[i] == 'p') { Project += "#"; }



						}
						//otherwise, we just ignore the mask char, no changes needed at all


					}
					// Separators always go into Mask. They go into a segment string only when the
					// letters on both sides belong to that same segment, compared without case.
					// Example: the '.' in "AAA.AAA" joins Account, while the '-' in "FFF-DDD"
					// joins nothing.
					if (_String[i] == '-' || _String[i] == '.' || _String[i] == ' ')
					{
						mk.Append(_String[i]);
						//new
						if (i != 0 && i != _String.Length - 1)
						{
							//surrounded by similar chars. It's a segment separator 
							if (_String[i - 1].ToString().ToUpper() == _String[i + 1].ToString().ToUpper())
							{
								//assure it is again of the surrounding letters
								if (_String[i - 1] == 'F' || _String[i - 1] == 'f')
								{
									Fund = Fund + _String[i].ToString();
								}
								if (_String[i - 1] == 'A' || _String[i - 1] == 'a')
								{
									Account = Account + _String[i].ToString();
								}
								if (_String[i - 1] == 'D' || _String[i - 1] == 'd')
								{
									Department = Department + _String[i].ToString();
								}
								if (_String[i - 1] == 'P' || _String[i - 1] == 'p')
								{
									Project = Project + _String[i].ToString();
								}
							}
						}

					}//end it the segment separator characters
				}//end add for loop
				// Mask is rebuilt only here and in the default, which keeps it aligned position by
				// position with String.
				Mask = mk.ToString();
			}//end set method of .string
		}//end public property glformatstring

		[XmlIgnore]
		public string FundMask { get { return Fund.Replace('#', requiredDigitMaskChar).Replace('_', requiredDigitOrAlphaMaskChar); } }

		[XmlIgnore]
		public string Fund
		{
			get { return _Fund; }
			private set { _Fund = value; }
		}//end public property mask

		[XmlIgnore]
		public string DepartmentMask { get { return Department.Replace('#', requiredDigitMaskChar).Replace('_', requiredDigitOrAlphaMaskChar); } }

		[XmlIgnore]
		public string Department
		{
			get { return _Department; }
			private set { _Department = value; }
		}//end public property mask

		[XmlIgnore]
		public string AccountMask { get { return Account.Replace('#', requiredDigitMaskChar).Replace('_', requiredDigitOrAlphaMaskChar); } }

		[XmlIgnore]
		public string Account
		{
			get { return _Account; }
			private set { _Account = value; }
		}//end public property mask

		[XmlIgnore]
		public string ProjectMask { get { return Project.Replace('#', projectMaskChar); } }

		[XmlIgnore]
		public string Project
		{
			get { return _Project; }
			private set { _Project = value; }
		}//end public property mask

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[XmlIgnore]
		public static Dictionary<GLFormatPart, string> Tables
		{
			get
			{
				// Both dictionaries are built on first access and are shared by every instance.
				if (_Tables == null)
				{
					//create the dictionary
					_Tables = new Dictionary<GLFormatPart, string>();
					_Tables[GLFormatPart.Fund] = "GL_Funds";
					_Tables[GLFormatPart.Department] = "GL_Departments";
					_Tables[GLFormatPart.Account] = "GL_Accounts";
					_Tables[GLFormatPart.Project] = "GL_Projects";
					_Tables[GLFormatPart.EntireGLNumber] = "GL_GeneralLedger";
				}
				return _Tables;
			}
		}//end tables get method

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[XmlIgnore]
		public static Dictionary<GLFormatPart, string> CodeField
		{
			get
			{
				if (_CodeField == null)
				{
					//create the dictionary
					_CodeField = new Dictionary<GLFormatPart, string>();
					_CodeField[GLFormatPart.Fund] = "Fund";
					_CodeField[GLFormatPart.Department] = "Department";
					_CodeField[GLFormatPart.Account] = "accountNumber";
					_CodeField[GLFormatPart.Project] = "project";
					// These column names must match the names used by the code that queries the
					// tables listed in Tables.
					_CodeField[GLFormatPart.EntireGLNumber] = "glNumber";
				}
				return _CodeField;
			}
		}//end code field get method

		private static Dictionary<GLFormatPart, string> _Tables;
		private static Dictionary<GLFormatPart, string> _CodeField;
		#endregion PROPERTIES

		#region CONSTRUCTORS
		/// <summary>
		/// The contructor for GLFormat. The default format is FFF-DDD-AAA.AAA.
		/// </summary>
		public GLFormat()
		{
		}//end public constructor
		#endregion CONSTRUCTORS

		#region HELPERS
		/// <summary>
		/// This methodwill check the supplied Character to see if its a MaskCharacter.
		/// It will return TRUE if the character sent in is in the list of predefined
		/// Mask Characters (F, D, A, P in either case, and #).
		/// </summary>
		/// <param name="checkChar"></param>
		/// <returns></returns>
		public static bool IsMaskChar(char checkChar)
		{
			switch (checkChar)
			{
				case 'F':
				case 'f':
				case 'D':
				case 'd':
				case 'A':
				case 'a':
				case 'P':
				case 'p':
					return true;
			}
			if (checkChar == '#') { return true; }
			return false;
		}//end isMaskchar method
		#endregion HELPERS

		#region UTILITIES
		public override bool Equals(object obj)
		{
			// A plain string counts as equal when it matches the stored format string exactly,
			// including any surrounding whitespace. Any other object falls back to reference
			// equality.
			if (obj is string) { return obj.ToString().Equals(this.ToString()); }
			return base.Equals(obj);
		}//end equal override

		public override int GetHashCode()
		{
			// The hash uses the untrimmed stored string, so it agrees with ToString and with
			// string comparison in Equals.
			return _String.GetHashCode();
		}//end gethashcode override

		public override string ToString()
		{
			return _String;
		}//end tostring

		#region PARSING
		/// <summary>
		/// Returns only the account part of the GL Number already assigned to the glFormat.
		/// </summary>
		public string ParseAccount(string glNumber)
		{
			return ParseAccount(glNumber, this);
		}//end parseaccount overload method
		public string ParseFund(string glNumber)
		{
			return ParseFund(glNumber, this);
		}//end parsefund overload method
		public string ParseDepartment(string glNumber)
		{
			return ParseDepartment(glNumber, this);
		}//end parsedepart overload method
		public string ParseProject(string glNumber)
		{
			return ParseProject(glNumber, this);
		}//end parseproject overload method

		/// <summary>
		/// This function takes a glNumber and parses it into its Fund/Dep/Account parts. You
		/// must pass a glNumber to get a meaningful return. Otherwise, everything is empty.
		/// </summary>
		public void ParseGLNumber(string glNumber, out string fund, out string department, out string account, out string project)
		{
			ParseGLNumber(glNumber, this, out fund, out department, out account, out project);
		}//end method ssNumParseGLNumber

		/// <summary>
		/// Sets's an external GLNumber to have this (optional)value
		/// </summary>
		public void SetAccount(ref string glNumber, string value)
		{
			SetAccount(ref glNumber, this, value);
		}
		public void SetFund(ref string glNumber, string value)
		{
			SetFund(ref glNumber, this, value);
		}
		public void SetDepartment(ref string glNumber, string value)
		{
			SetDepartment(ref glNumber, this, value);
		}
		public void SetProject(ref string glNumber, string value)
		{
			SetProject(ref glNumber, this, value);
		}//end method set project

		/// <summary>
		/// I'll build a whole new glnumber from scratch using the supplied format parts
		/// </summary>
		public string SetGLNumber(string fund, string department, string account, string project)
		{
			return SetGLNumber(this, fund, department, account, project);
		}//end method setglnumber
		#endregion PARSING
		#endregion UTILITIES

		#region STATIC METHODS
		#region Parsing
		/// <summary>
		/// This function takes a glNumber and parses it into its Fund/Dep/Account parts. You
		/// must pass a glNumber to get a meaningful return. Otherwise, everything is empty.
		/// </summary>
		public static void ParseGLNumber(string glNumber, GLFormat glFormat, out string fund, out string department, out string account, out string project)
		{
			fund = GLFormat.ParseFund(glNumber, glFormat);
			department = GLFormat.ParseDepartment(glNumber, glFormat);
			account = GLFormat.ParseAccount(glNumber, glFormat);
			project = GLFormat.ParseProject(glNumber, glFormat);
		}//end function ssnumparseglnumber

		public static string ParseAccount(string glNumber, GLFormat glFormat)
		{
			return GetGLPart(glNumber, glFormat, GLFormatPart.Account);
		}//end function parseaccount
		public static string ParseFund(string glNumber, GLFormat glFormat)
		{
			return GetGLPart(glNumber, glFormat, GLFormatPart.Fund);
		}//end function parsefund
		public static string ParseDepartment(string glNumber, GLFormat glFormat)
		{
			return GetGLPart(glNumber, glFormat, GLFormatPart.Department);
		}//end function parsedepart
		public static string ParseProject(string glNumber, GLFormat glFormat)
		{
			return GetGLPart(glNumber, glFormat, GLFormatPart.Project);
		}//end function parseproject
		#endregion Parsing

		/// <summary>
		/// I'll build a whole new glnumber from scratch using the supplied format parts
		/// </summary>
		public static string SetGLNumber(GLFormat glFormat, string fund, string department, string account, string project)
		{
			// The parts are set on an empty number in a fixed order. Each SetGLPart call pads the
			// number first, so later parts can be spliced in at their positions.
			string glNumber = string.Empty;
			SetFund(ref glNumber, glFormat, fund);
			SetDepartment(ref glNumber, glFormat, department);
			SetAccount(ref glNumber, glFormat, account);
			SetProject(ref glNumber, glFormat, project);
			return glNumber;
		}//end method setglnumber

		#region Setters
		/// <summary>
		/// Sets's an external GLNumber to have this (optional)value
		/// </summary>
		public static void SetAccount(ref string glNumber, GLFormat glFormat, string value)
		{
			//Set it
			SetGLPart(ref glNumber, glFormat, GLFormatPart.Account, value);
		}
		/// <summary>
		/// Sets's an external GLNumber to have this (optional)value
		/// </summary>
		public static void SetFund(ref string glNumber, GLFormat glFormat, string value)
		{
			//set it
			SetGLPart(ref glNumber, glFormat, GLFormatPart.Fund, value);
		}

		/// <summary>
		/// Sets's an external GLNumber to have this (optional)value
		/// </summary>
		public static void SetDepartment(ref string glNumber, GLFormat glFormat, string value)
		{
			//set it
			SetGLPart(ref glNumber, glFormat, GLFormatPart.Department, value);
		}
		public static void SetProject(ref string glNumber, GLFormat glFormat, string value)
		{
			//set it
			SetGLPart(ref glNumber, glFormat, GLFormatPart.Project, value);
		}//end method setproject
		#endregion Setters

		#region Formatting & Deformatting
		/// <summary>
		/// If the glnumber has no formatting applied to it, this will return true; meaning you should
		/// apply formatting when you get this raw data from wherever. 
		/// </summary>
		public static bool IsGLNumberUnformatted(string glNumber, GLFormat format)
		{
			//assume it is not validly formatted if its empty
			if (string.IsNullOrEmpty(glNumber)) { return false; }

			//find all of the masking characters and see if they show up inside this glnumber --> its probably not safe to auto-unformat it
			var correctFormat = format.Mask.ToLower();
			var formatChars = new List<char>();
			for (int i = 0; i < correctFormat.Length; i++)
			{
				// Whatever is not an entry or project position counts as a format character, which
				// in practice means the separators.
				if (correctFormat[i] != projectMaskChar && correctFormat[i] != requiredDigitMaskChar && correctFormat[i] != requiredDigitOrAlphaMaskChar)
				{
					if (!formatChars.Contains(correctFormat[i]))
					{
						formatChars.Add(correctFormat[i]);
					}
				}
			}//go through everything

			foreach (var mc in formatChars)
			{
				//this is bad. It has this mask char in it, so, it's probably formatted 
				if (glNumber.Contains(mc.ToString()))
				{
					return false;
				}
			}
			//we made it past every possible format character -- it must be unformatted
			return true;
		}//end is gl number unformatted

		/// <summary>
		/// This function will blindly apply format characters to a string.
		/// </summary>
		public static string ApplyFormattingToUnformattedGLNumber(string glNumber, GLFormat format)
		{
			//find all of the masking characters and see if they show up inside this glnumber
			var newGlNumber = string.Empty;
			var correctFormat = format.Mask.ToLower();
			var formatChars = new List<char>();
			var chIndex = 0;
			for (int i = 0; i < correctFormat.Length; i++)
			{
				if (correctFormat[i] != projectMaskChar && correctFormat[i] != requiredDigitMaskChar && correctFormat[i] != requiredDigitOrAlphaMaskChar)
				{
					if (!formatChars.Contains(correctFormat[i]))
					{
						formatChars.Add(correctFormat[i]);
					}
				}
			}//go through everything

			// The loop stops as soon as the input runs out, so no trailing separators are added,
			// and input longer than the mask's entry positions is dropped. Example: "123456789012"
			// with the default mask gives "123-456-789.012".
			for (int i = 0; i < correctFormat.Length && chIndex < glNumber.Length; i++)
			{
				if (formatChars.Contains(correctFormat[i]))
				{
					newGlNumber += correctFormat[i];
					continue;
				}

				//otherwise, take the next character from the glnumber and add it in
				newGlNumber += glNumber[chIndex];
				chIndex++;
			}
			return newGlNumber;
		}//end method

		/// <summary>
		/// Will figure out if the GLNumber is already formatted or not;
		/// </summary>
		public bool IsGLNumberUnformatted(string glNumber)
		{
			return IsGLNumberUnformatted(glNumber, this);
		}
		/// <summary>
		/// If the glnumber doesnt appear to have all of the proper format, this will blindly insert
		/// format characters. You can use IsGLNumberUnformatted to check first.
		/// </summary>
		public string ApplyFormattingToUnformattedGLNumber(string glNumber)
		{
			return ApplyFormattingToUnformattedGLNumber(glNumber, this);
		}//overload member version
		#endregion Formatting & Deformatting

		#region HELPERS
		/// <summary>
		/// This does all of the hard work. Again, you pass in the GLFormat object
		/// that dictates the format of the GL, and a particular glFormatPart you're
		/// interested in -- it gets it.
		/// </summary>
		private static string GetGLPart(string glNumber, GLFormat glFormat, GLFormatPart glFormatPart)
		{
			// Null and empty input give an empty part for every segment.
			if (string.IsNullOrEmpty(glNumber)) { return string.Empty; }

			//Set up local variables.
			var _Format = glFormat.String.ToUpper();
			var formatChar = GetFormatPartChar(glFormatPart);
			string account = "";

			//If the Glformat is too big, we need to pad the supplied
			//glNumber to be as big as the format. Should probably throw
			//some kind of warning, right?
			if (_Format.Length > glNumber.Length) { glNumber = glNumber.PadRight(_Format.Length, ' '); }

			//Now, parse everything appropriately
			for (int counter = 0; counter < _Format.Length; counter++)
			{
				//If we've got a letter, and its the letter of the requested part:
				if (char.IsLetter(_Format[counter]) && _Format[counter] == formatChar)
				{
					// Format and number are matched by position, so a number that was never
					// formatted gives wrong parts.
					account += glNumber[counter];

				}//end if we've got the requested part letter

				//Otherwise if this is a segment separator, but surrounded by similar letters (AA)
				else if (_Format[counter] == '-' || _Format[counter] == '.')
				{
					//not the first or last item
					if (counter != 0 && counter != _Format.Length - 1 && _Format[counter - 1] == _Format[counter + 1] && _Format[counter - 1] == formatChar)
					{
						// The separator is copied from the format, not from the number, so parts
						// always carry the format's own separators.
						account += _Format[counter];
					}
				}//end if it is a separator

			}//end character for loop

			//Return the account number.
			//is it the project?
			if (glFormatPart == GLFormatPart.Project)
			{
				//if this only made up of . and - (if there were no letters found
				if (string.IsNullOrEmpty(account.Replace(".", "").Replace("-", "").Trim())) { return string.Empty; }
				return account.TrimEnd();
			}
			return account;
		}//end method ssNumParseGLNumber

		/// <summary>
		/// This does all of the hard work. Again, you pass in the GLFormat object
		/// that dictates the format of the GL, and a particular glFormatPart you're
		/// interested in -- it sets it and returns the glNumber
		/// </summary>
		private static void SetGLPart(ref string glNumber, GLFormat glFormat, GLFormatPart glFormatPart, string value)
		{

			//Set up local variables
			var glMask = glFormat.String.ToUpper();
			var formatChar = GetFormatPartChar(glFormatPart);
			int fullLength = glMask.Length;
			int firstInstOfFormat = glMask.IndexOf(formatChar);
			int lastInstOfFormat = glMask.LastIndexOf(formatChar);

			//if we didn't find any instances of our mask character, we're okay to go home now
			if (firstInstOfFormat < 0 || lastInstOfFormat < 0 || firstInstOfFormat > lastInstOfFormat) { return; }

			//if we're setting something BUT the project, and the length of this string 
			//is smaller than the format minus its project mask character -- then we
			//need to modify the accepted length of the glNumber to be the string minus the project mask characters
			if (glFormatPart != GLFormatPart.Project && glNumber.Trim().Length <= (glMask.Length - glFormat.Project.Length) && glFormat.Project.Length > 0)
			{
				//subtract the project mask characters from the mask -- the PART WE CARE ABOUT IS BEFORE THE PROJ PART THOUGH!
				fullLength = fullLength - glFormat.Project.Length;

				int lastNonProjectCharIndex = glMask.LastIndexOf  (GetFormatPartChar(GLFormatPart.Account));
				int lastNonProjectCharIndexDep = glMask.LastIndexOf(GetFormatPartChar(GLFormatPart.Department));
				int lastNonProjectCharIndexFund = glMask.LastIndexOf(GetFormatPartChar(GLFormatPart.Fund));

				int highestNonProjectCharIndex = Math.Max(lastNonProjectCharIndex, Math.Max(lastNonProjectCharIndexDep, lastNonProjectCharIndexFund));


				//find the index of the project part in the full string now, and figure out what that project part length is
				int projFirstInGLMask = glMask.IndexOf(GetFormatPartChar(GLFormatPart.Project));
				if (projFirstInGLMask > 0)
				{
					//now, we have the length of the first non-project part in the glmask, as well
					//as the project part in the glmask. We want to lop off the difference
					//so we don't end up with extra ____ spaces at the end (because its .padded already in our overloaded method)
					fullLength = fullLength - (projFirstInGLMask - (highestNonProjectCharIndex + 1));
				}

			}

			glNumber = glNumber.PadRight(fullLength, ' ');

			// An empty project value removes the project. The number is cut right after the last
			// mask character before the project, so the separator that leads into the project goes
			// too.
			if (value == string.Empty && glFormatPart == GLFormatPart.Project)
			{
				//We want to delete the project here really. Clain off of the gl number everything up untilt he first
				//mask char. Technically, we can WishfullyThink that the next character should ALWAYS be a 
				//project mask, but we're going to be nice and not assume anything, being based on
				//solid masking principals: we will only accept a mask char in the first place
				for (; firstInstOfFormat > 0; firstInstOfFormat--)
				{
					if (IsMaskChar(glMask[firstInstOfFormat - 1]))
					{
						break;
					}
				}
				// The number was padded to at least fullLength above, which decides whether this
				// cut finds enough characters.
				glNumber = glNumber.Substring(0, firstInstOfFormat);
				return;
			}

			//set Fund, Department, or Account -- whichever was requested
			string part1 = glNumber.Substring(0, firstInstOfFormat);
			string part2 = glNumber.Substring(lastInstOfFormat + 1);
			// The value is padded to the full span of the part, separators included. Example: for
			// Account in "AAA.AAA" the width is 7. A longer value is not cut here, so it shifts
			// every later position until the pass below truncates the result to the mask length.
			value = value.PadRight(lastInstOfFormat + 1 - firstInstOfFormat);

			//Now, set the glnumber
			glNumber = part1 + value + part2;

			//Page 1--Format everything
			var format = new StringBuilder();
			// This pass writes every separator from the format over whatever sits at that
			// position. This means a value's own separators are replaced, and the result is never
			// longer than the format.
			for (int i = 0; i < Math.Min(glMask.Length, glNumber.Length); i++)
			{
				if (!IsMaskChar(glMask[i]))
				{
					format.Append(glMask[i]);
				}
				else
				{
					format.Append(glNumber[i]);
				}
			}
			glNumber = format.ToString();
			return;
		}//end method set glpart

		/// <summary>
		/// Generic method to get the proper glformatpart based on a given character
		/// </summary>
		private static char GetFormatPartChar(GLFormatPart glFormatPart)
		{
			char formatChar;
			switch (glFormatPart)
			{
				case GLFormatPart.Fund: { formatChar = 'F'; break; }
				case GLFormatPart.Department: { formatChar = 'D'; break; }
				case GLFormatPart.Account: { formatChar = 'A'; break; }
				case GLFormatPart.Project: { formatChar = 'P'; break; }
				// Any other part, such as EntireGLNumber, is handled as Fund.
				default: { formatChar = 'F'; break; }
			}
			return formatChar;
		}//end method get formatpartchar

		/// <summary>
		/// This function returns a new mask string where the masking 
		/// for a particular part of the GLFormat (be it account, fund, dept) 
		/// has been removed. 
		/// I use this function solely fore the
		/// preset methods below, so the mask Lenght for eg. a preset DepartmentNumber
		/// only has as much length as the department portion of the GLFormat (rather
		/// than the complete GLFormat text)
		/// </summary>
		private string RemoveMaskPart(string mask, GLFormatPart glFormatPart)
		{
			#region setup
			char formatChar = GetFormatPartChar(glFormatPart);
			// The search runs on an uppercased copy so that either case of the letter matches.
			// Cutting uses the original string so the kept letters keep their case.
			string _Mask = mask.ToUpper();
			int firstAIndex = _Mask.IndexOf(formatChar);
			int lastAIndex = _Mask.LastIndexOf(formatChar);
			#endregion setup


			//Parse out the AAA from ###.A,P###
			// IF this mask found an AAA in the first place
			if (firstAIndex >= 0 && lastAIndex >= 0)
			{
				

				//Parse out any preceding separators in the firstpart equally
				if (firstAIndex > 0)
				{
					//This while loop moves from the firstAIndex leftwards untill it finds a mask
					//character. This shoud give us the full range of the SegmentDelimiter Marks (. and -) that we need to parse out.
					for (; firstAIndex > 0; firstAIndex--)
					{
						if (IsMaskChar(_Mask[firstAIndex - 1]))//The character we're CHECKING to be an allowable mask char
						{
							break; //this breaks out of the for loop
						}
					}

				}//end if numar1 not 0 -- still more to the left
				else
				{
					//This moves to the RIGHT from the last A index we found, until
					//we find another mask character. This should give us the full range
					//of the trailing separators
					for (; lastAIndex < _Mask.Length - 1; lastAIndex++)
					{
						if (IsMaskChar(_Mask[lastAIndex + 1]))//The character we're CHECKING to be an allowable mask char
						{
							break;
						}
					}//end char by char for loop

				}//end if the part starts the mask

				//Create p1 and p2 to hold the values of the account #
				string p1 = string.Empty, p2 = string.Empty;
				//If the numar1 is still above 0, that means we've got some preceding
				//characters to look at...store off everything from the substring
				if (firstAIndex > 0)
				{
					p1 = mask.Substring(0, firstAIndex);
				}

				//If this is still lower than the total length of our ssNumber mask, meaning
				//we've got trailing characters to keep
				if (lastAIndex + 1 < mask.Length)
				{
					p2 = mask.Substring(lastAIndex + 1, mask.Length - (lastAIndex + 1));
				}

				//Finish things up and return
				mask = p1 + p2;
				return mask;
			}//end if found 'A' character in overall gl mask
			return mask;
		}//end function mask removemaskpart

		public string StripProject(string glNumber)
		{
			// The number is rebuilt from its parsed parts, so the result uses only this format's
			// separators and has no project area.
			var fund = this.ParseFund(glNumber);
			var department = this.ParseDepartment(glNumber);
			var account = this.ParseAccount(glNumber);

			//set everything -- we cant just set the fund here...who knows what FUND could have been set
			//previously that wasn't valid in this new GL
			return this.SetGLNumber(fund, department, account, string.Empty);

		}//end method STRIP PROJECT
		#endregion HELPERS
		#endregion STATIC METHODS

		#region CUSTOM GL NUMBERS AND MASKS
		/// <summary>
		/// This function returns a customGLFormat instance of the current gl mask for this existing GLFormat instance. 
		/// Building it brand new because this
		/// instance will just be temporary, with mask characters that only contain part of the current glformat, no project
		/// if asked, etc. We'll NEVER want to save changes to that object.
		/// </summary>
		public GLFormat GetCustomGLNumber(bool includeFund, bool includeDepartment, bool includeAccount, bool includeProject)
		{
			return GetCustomGLNumber(this, includeFund, includeDepartment, includeAccount, includeProject);
		}//end method public getcustomglmask

		/// <summary>
		/// This function returns a customGLFormat instance of the current gl mask for this existing GLFormat instance. 
		/// Building it brand new because this
		/// instance will just be temporary, with mask characters that only contain part of the current glformat, no project
		/// if asked, etc. We'll NEVER want to save changes to that object.
		/// </summary>
		public static GLFormat GetCustomGLNumber(GLFormat glFormat, bool includeFund, bool includeDepartment, bool includeAccount, bool includeProject)
		{
			var displayString = glFormat.GetCustomDisplayString(includeFund, includeDepartment, includeAccount, includeProject);
			var newGlFormat = new GLFormat();
			// This fresh instance is not read-only, so assigning String rebuilds its mask and
			// segments from the reduced string.
			newGlFormat.String = displayString;
			return newGlFormat;
		}//end method getcustomglformat

		/// <summary>
		/// This function returns a customGLMask instance of the current gl mask for this existing GLFormat instance. 
		/// Building it brand new because this
		/// instance will just be temporary, with mask characters that only contain part of the current glformat, no project
		/// if asked, etc. We'll NEVER want to save changes to that object.
		/// </summary>
		public string GetCustomMask(bool includeFund, bool includeDepartment, bool includeAccount, bool includeProject)
		{
			return GetCustomMask(this, includeFund, includeDepartment, includeAccount, includeProject);
		}//end method public getcustommask

		/// <summary>
		/// This function returns a customGLMask instance of the current gl mask for this existing GLFormat instance. 
		/// Building it brand new because this
		/// instance will just be temporary, with mask characters that only contain part of the current glformat, no project
		/// if asked, etc. We'll NEVER want to save changes to that object.
		/// </summary>
		public static string GetCustomMask(GLFormat glFormat, bool includeFund, bool includeDepartment, bool includeAccount, bool includeProject)
		{
			string displayValue = GetCustomDisplayString(glFormat, includeFund, includeDepartment, includeAccount, includeProject);
	
			//then, we change our displaymask to an actual mask
			return DisplayStringToMask(displayValue);
		}//end method getcustammask

		/// <summary>
		/// This function returns a customGLFormat display string of the current gl mask for this existing GLFormat instance. 
		/// Building it brand new because this
		/// instance will just be temporary, with mask characters that only contain part of the current glformat, no project
		/// if asked, etc. We'll NEVER want to save changes to that object.
		/// </summary>
		public string GetCustomDisplayString(bool includeFund, bool includeDepartment, bool includeAccount, bool includeProject)
		{
			return GetCustomDisplayString(this, includeFund, includeDepartment, includeAccount, includeProject);
		}//end method public getcustommask

		/// <summary>
		/// This function returns a customGLFormat display string of the current gl mask for this existing GLFormat instance. 
		/// Building it brand new because this
		/// instance will just be temporary, with mask characters that only contain part of the current glformat, no project
		/// if asked, etc. We'll NEVER want to save changes to that object.
		/// </summary>
		public static string GetCustomDisplayString(GLFormat glFormat, bool includeFund, bool includeDepartment, bool includeAccount, bool includeProject)
		{
			//short circuit
			if (includeFund && includeDepartment && includeAccount && includeProject)
			{
				return glFormat.String;
			}

			var displayString = glFormat.String;

			//first, adjust the string
			if (!includeFund) { displayString = glFormat.RemoveMaskPart(displayString, GLFormatPart.Fund); }
			if (!includeDepartment) { displayString = glFormat.RemoveMaskPart(displayString, GLFormatPart.Department); }
			if (!includeAccount) { displayString = glFormat.RemoveMaskPart(displayString, GLFormatPart.Account); }
			if (!includeProject) { displayString = glFormat.RemoveMaskPart(displayString, GLFormatPart.Project); }


			return displayString;
		}//end method getcustommask

		/// <summary>
		/// Takes a display mask string, and converts it to a maskstring
		/// </summary>
		public static string DisplayStringToMask(string displayString)
		{
			var maskString = displayString;
			// This mapping matches the String setter: '#' and lowercase letters become
			// digit-or-letter, uppercase letters become required digit, and P or p becomes
			// project.
			maskString = maskString.Replace('#', requiredDigitOrAlphaMaskChar);
			maskString = maskString.Replace('F', requiredDigitMaskChar);
			maskString = maskString.Replace('D', requiredDigitMaskChar);
			maskString = maskString.Replace('A', requiredDigitMaskChar);
			maskString = maskString.Replace('f', requiredDigitOrAlphaMaskChar);
			maskString = maskString.Replace('d', requiredDigitOrAlphaMaskChar);
			maskString = maskString.Replace('a', requiredDigitOrAlphaMaskChar);
			maskString = maskString.Replace('P', projectMaskChar);
			maskString = maskString.Replace('p', projectMaskChar);
			return maskString;
		}//end method displaystringtomask

		/// <summary>
		/// This will take two disparate GL Numbers that are formatted with two different GLFormat instances, and
		/// CombineGLNumbers them together. You can use this to strip, for eg. the project part of one number and full
		/// account out of another number, or whatever other combination of strings you may need. 
		/// 
		/// Right now, there's only one way to say which left pieces you get to overwrite the right pieces 
		/// -- by naming a new format that the new glnumber should be solely in. What you get back
		/// is a new GLNumber that corresponds to the new format supplied.
		/// </summary>
		public static string CombineGLNumbers(
			GLFormat outputFormat,//what format you want the combined GL numbers to be in
			string glNumberLeft, GLFormat glFormatLeft,
			string glNumberRight, GLFormat glFormatRight,
			//This is all of the boolean true/false values that tell you what information to get
			//from the left gl number, and what to get from the right gl number -- if you ask for the left/right
			//to parse out the project, then whatever the left ACTUALLY HAS in this parts are clobbered by
			//whatever the right has for its corresponding parts
			bool leftFund, bool leftDepartment, bool leftAccount, bool leftProject)
		{

			//We parse out everything up front -- no need to do it in this method below, since this is a fairly
			//fast method anyway
			string leftFund1, leftDepartment1, leftAccount1, leftProject1;
			// Each side is parsed with its own format. Fund, Department and Account may keep
			// trailing padding, which SetGLPart later pads or cuts to the output format.
			glFormatLeft.ParseGLNumber(glNumberLeft, out leftFund1, out leftDepartment1, out leftAccount1, out leftProject1);

			string rightFund, rightDepartment, rightAccount, rightProject;
			glFormatRight.ParseGLNumber(glNumberRight, out rightFund, out rightDepartment, out rightAccount, out rightProject);

			//Now, for each part that's true, we substitute the left glnumber parts into
			//the "right" gl parts here
			string combinedGL = string.Empty;
			// The output format decides the layout, and a part it has no letter for is silently
			// dropped.
			combinedGL = outputFormat.SetGLNumber(
				(leftFund) ? leftFund1 : rightFund,
				(leftDepartment) ? leftDepartment1 : rightDepartment,
				(leftAccount) ? leftAccount1 : rightAccount,
				(leftProject) ? leftProject1 : rightProject
				);


			//whatever we got back is it
			return combinedGL;
		}//end public method combinegls

		/// <summary>
		/// Given a GLNumber with masking charactgers, the mask and glnumber
		/// of the values you want to use, return us back a gl number with it's 
		/// mask chars replace the alphas with their corresponding data values. 
		/// </summary>
		public static string ReplaceMaskWithGLValues(string glNumberWithMaskChars, string maskOfValuesToUse, string glValuesToUse)
		{

			var maskForValues = new GLFormat();
			maskForValues.String = maskOfValuesToUse;
			string fund, department, account, project;
			maskForValues.ParseGLNumber(glValuesToUse, out fund, out department, out account, out project);

			int fundPos = 0;
			int departmentPos = 0;
			int accountPos = 0;
			int projectPos = 0;
			// The template is uppercased so that lowercase letters are replaced as well. Any
			// letter that is not replaced stays uppercase in the result.
			char[] chars = glNumberWithMaskChars.ToUpper().ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				if (chars[i] == 'F' && (fundPos < fund.Length))
				{
					
					// Separators and padding in the parsed part are skipped, so only letters and
					// digits fill positions. The project is copied as it is, separators included.
					for (; fundPos < fund.Length && !char.IsLetterOrDigit(fund[fundPos]); fundPos++)
					{ }//advance forward
					if (fundPos < fund.Length) { chars[i] = fund[fundPos]; }
					// The position also advances when nothing was left to copy. Extra template
					// letters then keep their letter instead of taking a value.
					fundPos++;
				}
				if (chars[i] == 'D' && (departmentPos < department.Length))
				{
					for (; departmentPos < department.Length && !char.IsLetterOrDigit(department[departmentPos]); departmentPos++)
					{ }//advance forward
					if (departmentPos < department.Length) { chars[i] = department[departmentPos]; }
					departmentPos++;
				}
				if (chars[i] == 'A' && (accountPos < account.Length))
				{
					for (; accountPos < account.Length && !char.IsLetterOrDigit(account[accountPos]); accountPos++)
					{ }//advance forward
					if (accountPos < account.Length) { chars[i] = account[accountPos]; }
					accountPos++;
				}
				if (chars[i] == 'P' && (projectPos < project.Length))
				{
					chars[i] = project[projectPos];
					projectPos++;
				}
					
			}

			return new string(chars);
		}

		public static string StripProject(GLFormat glFormat, string glNumber)
		{
			// Same as the instance StripProject, but the format is given as an argument.
			var fund = ParseFund(glNumber, glFormat);
			var department = ParseDepartment(glNumber, glFormat);
			var account = ParseAccount(glNumber, glFormat);

			//set everything -- we cant just set the fund here...who knows what FUND could have been set
			//previously that wasn't valid in this new GL
			return SetGLNumber(glFormat, fund, department, account, string.Empty);

		}//end method STRIP PROJECT

		#endregion CUSTOM GL NUMBERS AND MASKS
	}//end class glsettings
}//end namespace
