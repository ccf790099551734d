using System;
using System.IO;
using System.Reflection;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Infrastructure.Utilities;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    public class ModelCodeGeneratorTests
    {
        [Fact]
        public void NewModel_IsAddedToTheProjectUnderTheModelPath()
        {
            var solutionDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var projectPath = solutionDirectory + "\\Proj.csproj";
            Directory.CreateDirectory(solutionDirectory);
            File.WriteAllText(projectPath, "<Project>\n  <ItemGroup>\n    <Compile Include=\"Program.cs\" />\n  </ItemGroup>\n</Project>\n");
            try
            {
                var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.None, "SERVER1", "Program", "user", "password");
                var generator = new ModelCodeGenerator(solutionDirectory, "Proj", "Data\\Models", "Proj.Models", "Models", path => new ErrorCode(), null, dbInfo);
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                var modelPath = typeof(ModelCodeGenerator).GetMethod("GetApplicationModelPath", flags).Invoke(generator, new object[] { "Parcel" });
                typeof(ModelCodeGenerator).GetMethod("AddModelToProject", flags).Invoke(generator, new object[] { modelPath });

                Assert.Contains("<Compile Include=\"Data\\Models\\Parcel.cs\" />", File.ReadAllText(projectPath));
            }
            finally
            {
                File.Delete(projectPath);
                Directory.Delete(solutionDirectory, true);
            }
        }
    }
}
