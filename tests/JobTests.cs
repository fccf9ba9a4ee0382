using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Intel.SSR.Common.Templates;
using Xunit;

namespace ModulesDB.Tests
{
    /// <summary>
    /// One test for each job of the library, on the ModulsDB.xml that the build copies beside the
    /// tests, which is the default path in the current directory.
    /// </summary>
    [Collection("ModulesDB")]
    public class JobTests
    {
        private string db;

        public JobTests()
        {
            ModulesDBMaster.XmlSchema = null;
            db = ModulesDBMaster.PathToXmlDB;
        }

        [Fact]
        public void LoadXMLDB_ReadsDefaultPathCachesAndRejectsMissingFile()
        {
            Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "ModulsDB.xml"), db);
            XmlDocument loaded = ModulesDBMaster.LoadXMLDB();
            Assert.NotNull(loaded.SelectSingleNode("/Modules/_1000"));
            Assert.Same(loaded, ModulesDBMaster.LoadXMLDB());

            XmlDocument injected = new XmlDocument();
            injected.LoadXml("<Modules><_42 /></Modules>");
            ModulesDBMaster.XmlSchema = injected;
            Assert.Same(injected, ModulesDBMaster.LoadXMLDB());

            ModulesDBMaster.XmlSchema = null;
            ModulesDBMaster.PathToXmlDB = db + ".missing";
            try
            {
                Exception ex = Assert.Throws<Exception>(() => ModulesDBMaster.LoadXMLDB());
                Assert.Equal(string.Format("Can not find {0}.missing file!", db), ex.Message);
            }
            finally
            {
                ModulesDBMaster.PathToXmlDB = db;
            }
        }
    }
}
