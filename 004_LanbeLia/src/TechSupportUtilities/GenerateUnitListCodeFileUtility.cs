/*
 * Builds C# source for a unit list with UnitNameTools and shows it in a message box with details.
 * Nothing is written to disk.
 */
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Licensing;

namespace LanbeLia.TechSupportUtilities
{
	public class GenerateUnitListCodeFileUtility : Utility
	{

		public override string Name
		{
			get { return "Generate Unit List Code File"; }
		}

		public GenerateUnitListCodeFileUtility()
		{
		}

		public override void Run()
		{
			UnitNameTools tools = new UnitNameTools();
			string unitsCSCode;
			tools.GenerateUnitListCodeFile(out unitsCSCode);
			BMessageBoxWithDetails.Show("Below is the code generated for the UnitList.cs file that goes in MelveTor.Licensing.", unitsCSCode);
		}
	}
}
