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

        [Fact]
        public void GetTemplate1_ReadsDeviceTemplatesByElementName()
        {
            Template1 sensor = ModulesDBMaster.GetTemplate1("0x1000", "sensor", db);
            Assert.Equal("1000", sensor.devid);
            Assert.Equal("h", sensor.memSpace);
            Assert.Equal("20", sensor.offset);
            Assert.Equal("0x1", sensor.bar);
            Assert.Equal("0x40", sensor.size);
            Assert.Equal("big_endian", sensor.memArrange);
            Assert.Equal("hex", sensor.readDataType);
            Assert.Equal("True", sensor.logicCondition);
            Assert.Equal("run.py", sensor.python_script);
            Assert.Equal("3.8", sensor.python_version);

            XmlDocument document = ModulesDBMaster.LoadXMLDB();
            List<Template1> sensors = ModulesDBMaster.GetTemplates1("1000", "sensor", db);
            Assert.Equal(new[] { "20", "24" }, new[] { sensors[0].offset, sensors[1].offset });
            Assert.Equal("little_endian", sensors[1].memArrange);
            Assert.Equal("8", ModulesDBMaster.GetTemplate1("2000", "sensor", document).offset);
            Assert.Equal(2, ModulesDBMaster.GetTemplates1("1000", "sensor", document).Count);
            Assert.Equal("t", ModulesDBMaster.GetTemplates1(document.SelectNodes("//_2000/sensor"), "2000")[0].memSpace);

            List<Template1> firstOfEach = ModulesDBMaster.GetAllModulesTemplate1("sensor", db);
            Assert.Equal(new[] { "1000", "2000" }, new[] { firstOfEach[0].devid, firstOfEach[1].devid });
            List<object> allOfEach = ModulesDBMaster.GetAllModulesTemplates1("sensor", db);
            Assert.Equal(2, ((List<Template1>)allOfEach[0]).Count);
            Assert.Single((List<Template1>)allOfEach[1]);

            Template1 copy = (Template1)sensor.Clone();
            copy.offset = "99";
            Assert.Equal("20", sensor.offset);
            Assert.Equal("run.py", copy.python_script);
        }

        [Fact]
        public void HeaderAttributeLookups_ReadOneAttribute()
        {
            XmlDocument document = ModulesDBMaster.LoadXMLDB();
            Assert.Equal("cpu", ModulesDBMaster.GetHeaderProperty("0x2000", "htype", db));
            Assert.Equal("nic", ModulesDBMaster.GetHardwareType("3000", db));
            Assert.Equal("nic", ModulesDBMaster.GetHardwareType("3000", "10DE", db));
            Assert.Equal(string.Empty, ModulesDBMaster.GetHardwareType("3000", "8086", db));
            Assert.Equal("Nic", ModulesDBMaster.GetModuleName("3000", db));
            Assert.Equal("Nic", ModulesDBMaster.GetModuleName("3000", document));
            Assert.Equal("Nic", ModulesDBMaster.GetModuleName("3000", "10DE", db));
            Assert.Equal(string.Empty, ModulesDBMaster.GetModuleName("3000", "8086", document));
            Assert.Equal("target", ModulesDBMaster.GetDeviceMemSpace("2000", db));
            Assert.Equal("ht", ModulesDBMaster.GetDeviceMemSpace("3000", db));
            Assert.Equal("t", ModulesDBMaster.GetDeviceMemSpaceLocation("2000", db));
            Assert.Equal("Cpu", ModulesDBMaster.GetDeviceName("2000", db));
        }
    }
}
