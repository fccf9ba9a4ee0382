/*
 * Checks each kind of ModulesDB look-up against the database in the current directory, asserting
 * the exact strings, lists and nulls it returns. Both test classes mutate static state on
 * ModulesDBMaster, namely XmlSchema and PathToXmlDB. They share the xUnit collection "ModulesDB",
 * so xUnit never runs them in parallel. The constructor clears XmlSchema before every test, so
 * each test starts from the file at the default path. A test that changes PathToXmlDB puts it back
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Intel.SSR.Common.Templates;
using Xunit;

namespace ModulesDB.Tests
{
    /// <summary>
    /// One test for each kind of look-up that the library answers, on the ModulsDB.xml that the
    /// build copies beside the tests, which is the default path in the current directory.
    /// </summary>
    [Collection("ModulesDB")]
    public class LookupTests
    {
        /// <summary>
        /// Default database path captured before any test changes it; used both as the path
        /// argument and to restore PathToXmlDB.
        /// </summary>
        private string db;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Clearing
        /// XmlSchema drops any document set by an earlier test, including the one injected at the
        /// start of the first test.
        /// </summary>
        public LookupTests()
        {
            ModulesDBMaster.XmlSchema = null;
            db = ModulesDBMaster.PathToXmlDB;
        }

        [Fact]
        public void LoadXMLDB_ReadsDefaultPathCachesAndRejectsMissingFile()
        {
            // The default path is ModulsDB.xml in the process's current directory, without a
            // leading "o" after "Modul".
            Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "ModulsDB.xml"), db);
            XmlDocument loaded = ModulesDBMaster.LoadXMLDB();
            // Device elements are named by an underscore plus the device ID, under a root element
            // Modules.
            Assert.NotNull(loaded.SelectSingleNode("/Modules/_1000"));
            // A second call returns the same object, so the loaded document is held in XmlSchema
            // rather than read again.
            Assert.Same(loaded, ModulesDBMaster.LoadXMLDB());

            XmlDocument injected = new XmlDocument();
            injected.LoadXml("<Modules><_42 /></Modules>");
            // Whatever document sits in XmlSchema is returned as is, so tests can swap in an
            // in-memory database.
            ModulesDBMaster.XmlSchema = injected;
            Assert.Same(injected, ModulesDBMaster.LoadXMLDB());

            // XmlSchema must be null again, or the cached document would be returned and the
            // missing path never read.
            ModulesDBMaster.XmlSchema = null;
            ModulesDBMaster.PathToXmlDB = db + ".missing";
            try
            {
                // The failure is a plain Exception, not a FileNotFoundException, and its message
                // embeds the full path.
                Exception ex = Assert.Throws<Exception>(() => ModulesDBMaster.LoadXMLDB());
                Assert.Equal(string.Format("Can not find {0}.missing file!", db), ex.Message);
            }
            finally
            {
                // Later tests in the collection read PathToXmlDB, so it is restored even if the
                // assertions fail.
                ModulesDBMaster.PathToXmlDB = db;
            }
        }

        [Fact]
        public void IsDeviceExist_FindsOnlyKnownDevices()
        {
            Assert.True(ModulesDBMaster.IsDeviceExist("1000"));
            Assert.False(ModulesDBMaster.IsDeviceExist("9999"));
        }

        [Fact]
        public void DeviceLists_SelectByHardwareTypeOrMemorySpace()
        {
            Assert.Equal(new List<string> { "1000" }, ModulesDBMaster.GetDevicesIDofBoards(db));
            Assert.Equal(new List<string> { "3000" }, ModulesDBMaster.GetDevIdByType("nic"));
            Assert.Equal(new List<string> { "2000" }, ModulesDBMaster.GetCPUHtypeDevId());
            List<DevIDandVendId> hosts = ModulesDBMaster.GetHostDevicesHeader(db);
            // Only 1000 and 3000 count as hosts, in that order; 2000, whose memory space is
            // "target", is left out.
            Assert.Equal(new[] { "1000", "3000" }, new[] { hosts[0].DevID, hosts[1].DevID });
            Assert.Equal("10DE", hosts[1].VendID);
            Assert.Equal("Nic", hosts[1].DevName);
        }

        [Fact]
        public void GetTemplate1_ReadsDeviceTemplatesByElementName()
        {
            // The "0x" prefix on the ID is accepted, and devid comes back without it. All fields
            // stay strings: bar and size keep their "0x" prefix while offset has none.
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
            // All sensor elements of device 1000 come back in order; GetTemplate1 gave the first
            // of them, offset "20".
            Assert.Equal(new[] { "20", "24" }, new[] { sensors[0].offset, sensors[1].offset });
            Assert.Equal("little_endian", sensors[1].memArrange);
            // Overloads that take an XmlDocument give the same results as the path versions.
            Assert.Equal("8", ModulesDBMaster.GetTemplate1("2000", "sensor", document).offset);
            Assert.Equal(2, ModulesDBMaster.GetTemplates1("1000", "sensor", document).Count);
            // This overload reads templates from any node list, with the device ID passed
            // separately.
            Assert.Equal("t", ModulesDBMaster.GetTemplates1(document.SelectNodes("//_2000/sensor"), "2000")[0].memSpace);

            List<Template1> firstOfEach = ModulesDBMaster.GetAllModulesTemplate1("sensor", db);
            // One template per device that has a sensor, the first one of each; 3000 and 4000 give
            // no entry.
            Assert.Equal(new[] { "1000", "2000" }, new[] { firstOfEach[0].devid, firstOfEach[1].devid });
            List<object> allOfEach = ModulesDBMaster.GetAllModulesTemplates1("sensor", db);
            // Each entry is a List<Template1> boxed as object, so it must be cast back; 1000 has
            // two sensors and 2000 has one.
            Assert.Equal(2, ((List<Template1>)allOfEach[0]).Count);
            Assert.Single((List<Template1>)allOfEach[1]);

            // Clone gives an independent copy: changing its offset leaves the original at "20",
            // while other fields such as python_script carry over.
            Template1 copy = (Template1)sensor.Clone();
            copy.offset = "99";
            Assert.Equal("20", sensor.offset);
            Assert.Equal("run.py", copy.python_script);
        }

        [Fact]
        public void GetMemoryTemplates_ReadsMemorySources()
        {
            MemTemplate source = Assert.Single(ModulesDBMaster.GetMemoryTemplates("1000", db));
            Assert.Equal("ddr", source.Type);
            Assert.Equal("1", source.SlotId);
            Assert.Equal("100", source.offset);
        }

        [Fact]
        public void GetVoltagesTemplates_ReadsVoltageSources()
        {
            // VolatagesTemplate is spelled as the type is declared; the constants are strings, not
            // numbers.
            VolatagesTemplate source = Assert.Single(ModulesDBMaster.GetVoltagesTemplates("1000", db));
            Assert.Equal("vcc", source.voltages_names);
            Assert.Equal("1.2", source.voltages_values);
            Assert.Equal("1.5", source.Const_a);
            Assert.Equal("0.0", source.Const_b);
        }

        [Fact]
        public void GetJumpersTemplates_ReadsJumperSources()
        {
            JumpersTemplate source = Assert.Single(ModulesDBMaster.GetJumpersTemplates("1000", db));
            Assert.Equal("J1", source.refDes);
            Assert.Equal("0x3", source.ActiveBits);
        }

        [Fact]
        public void GetFuseProcFieldBits_ReadsLowHighRanges()
        {
            FUSE_PROC_FIELDS_BITS bits = ModulesDBMaster.GetFuseProcFieldBits("1000", db);
            // Unlike most templates, these ranges are parsed into ints, as a low and a high bit
            // per field; ww_id_high is expected to be 0.
            Assert.Equal(new[] { 3, 7 }, new[] { bits.y_die_location_bit_low, bits.y_die_location_bit_high });
            Assert.Equal(new[] { 0, 2 }, new[] { bits.fab_id_low, bits.fab_id_high });
            Assert.Equal(0, bits.ww_id_high);
        }

        [Fact]
        public void GetTypes_ReadEepromAccessTemplates()
        {
            XmlDocument document = ModulesDBMaster.LoadXMLDB();
            Type1 type1 = ModulesDBMaster.GetType1("1000", db);
            // The control-register field is spelled Contol_reg.
            Assert.Equal(new[] { "0x50", "0x51" }, new[] { type1.Contol_reg, type1.Data_reg });
            Assert.Equal("0x50", ModulesDBMaster.GetType1("1000", document).Contol_reg);
            Assert.Equal("0x70", ModulesDBMaster.GetType2("1000", db).Contol_reg);
            Assert.Equal("0x70", ModulesDBMaster.GetType2("1000", document).Contol_reg);
            Assert.Equal("0x33", ModulesDBMaster.GetType3("4000", db).Contol_reg);
            // Device 1000 has no type3 EEPROM, so GetType3 returns null rather than an empty
            // template.
            Assert.Null(ModulesDBMaster.GetType3("1000", document));
            Type4 type4 = ModulesDBMaster.GetType4("1000", db);
            // Status comes back as an empty string, not null.
            Assert.Equal(new[] { "0x1", "0xA0", string.Empty }, new[] { type4.Command, type4.I2C_base_address, type4.Status });
            Assert.Equal("0x1", ModulesDBMaster.GetType4("1000", document).Command);
        }

        [Fact]
        public void GetDeviceHeaders_ReadOneOrABatch()
        {
            DevClass board = ModulesDBMaster.GetDeviceHeader("1000", db);
            // Total_devices_on_card is an empty string, not null.
            Assert.Equal(new[] { "8086", "MainBoard", "board", "h", "1", string.Empty },
                new[] { board.Vendor_id, board.Dev_name, board.Htype, board.Mspace, board.Device_relative_location, board.Total_devices_on_card });
            XmlDocument document = ModulesDBMaster.LoadXMLDB();
            Assert.Equal("cpu", ModulesDBMaster.GetDeviceHeader("2000", document).Htype);
            // Device 4000 has eeproms and links but no header, so GetDeviceHeader gives null.
            Assert.Null(ModulesDBMaster.GetDeviceHeader("4000", document));
            Assert.Null(ModulesDBMaster.GetDeviceHeader("9999", db));

            // The unknown ID 9999 is skipped rather than failing the batch, so two headers come
            // back in the order asked.
            List<DevClass> byArray = ModulesDBMaster.GetDevicesHeaders(new[] { "2000", "9999", "3000" }, db);
            Assert.Equal(new[] { "Cpu", "Nic" }, new[] { byArray[0].Dev_name, byArray[1].Dev_name });
            DevClass byList = Assert.Single(ModulesDBMaster.GetDevicesHeaders(new List<string> { "3000" }, db));
            Assert.Equal(new[] { "3000", "Nic" }, new[] { byList.Device_id, byList.Dev_name });

            DeviceSectionTemplate section = new DeviceSectionTemplate();
            section.DeviceID = "2000";
            section.Bus = "1";
            section.Device = "2";
            section.Function = "3";
            // Bus, device and function from the input section are carried into the DevClass1
            // result next to the header fields.
            DevClass1 located = Assert.Single(ModulesDBMaster.GetDevicesHeaders(new List<DeviceSectionTemplate> { section }, db));
            Assert.Equal(new[] { "2000", "Cpu", "1", "2", "3" }, new[] { located.Device_id, located.Dev_name, located.Bus, located.Device, located.Function });
        }

        [Fact]
        public void HeaderAttributeLookups_ReadOneAttribute()
        {
            XmlDocument document = ModulesDBMaster.LoadXMLDB();
            Assert.Equal("cpu", ModulesDBMaster.GetHeaderProperty("0x2000", "htype", db));
            Assert.Equal("nic", ModulesDBMaster.GetHardwareType("3000", db));
            // The vendor overloads return the value only when the vendor matches; with vendor
            // 8086, device 3000 (vendor 10DE) gives an empty string.
            Assert.Equal("nic", ModulesDBMaster.GetHardwareType("3000", "10DE", db));
            Assert.Equal(string.Empty, ModulesDBMaster.GetHardwareType("3000", "8086", db));
            Assert.Equal("Nic", ModulesDBMaster.GetModuleName("3000", db));
            Assert.Equal("Nic", ModulesDBMaster.GetModuleName("3000", document));
            Assert.Equal("Nic", ModulesDBMaster.GetModuleName("3000", "10DE", db));
            Assert.Equal(string.Empty, ModulesDBMaster.GetModuleName("3000", "8086", document));
            Assert.Equal("target", ModulesDBMaster.GetDeviceMemSpace("2000", db));
            Assert.Equal("ht", ModulesDBMaster.GetDeviceMemSpace("3000", db));
            // The memory-space location "t" is a separate attribute from the memory space
            // "target".
            Assert.Equal("t", ModulesDBMaster.GetDeviceMemSpaceLocation("2000", db));
            Assert.Equal("Cpu", ModulesDBMaster.GetDeviceName("2000", db));
        }

        [Fact]
        public void BoardLookups_ReadNameIdAndTtkFile()
        {
            // The board name "Main board" differs from the header's Dev_name "MainBoard".
            Assert.Equal("Main board", ModulesDBMaster.GetBoardName("1000", db));
            // A board is found by its name; the ID returned matches device 1000's vendor ID, and
            // an unknown name gives an empty string.
            Assert.Equal("8086", ModulesDBMaster.GetBoardID("Main board"));
            Assert.Equal("main_ttk.xml", ModulesDBMaster.GetTtkXmlFileName("Main board"));
            Assert.Equal(string.Empty, ModulesDBMaster.GetBoardID("Other board"));
        }

        [Fact]
        public void GetDevsMasks_CollectsHardwareRevisionMasks()
        {
            Masks mask = Assert.Single(ModulesDBMaster.GetDevsMasks(db));
            Assert.Equal(new[] { "1000", "0x0F" }, new[] { mask.DevId, mask.Mask });
        }

        [Fact]
        public void PathLookups_ReadAttributesAndSections()
        {
            XmlDocument document = ModulesDBMaster.LoadXMLDB();
            // The path is taken below the device element. "details[2]" picks the second details
            // node, and a missing attribute gives an empty string.
            Assert.Equal("Main board", ModulesDBMaster.GetPropertyValue("1000//details", "name"));
            Assert.Equal("B2", ModulesDBMaster.GetPropertyValue("1000//details[2]", "cpuid", db));
            Assert.Equal(string.Empty, ModulesDBMaster.GetPropertyValue("1000//details", "size", document));
            Assert.Equal(3, ModulesDBMaster.GetNodeList("1000//link_to").Count);
            // True when any node on the path has that attribute equal to the value.
            Assert.True(ModulesDBMaster.IsSectionExists("1000//link_to", "4000", "dev_id"));
            Assert.False(ModulesDBMaster.IsSectionExists("1000//link_to", "9999", "dev_id"));
            Assert.True(ModulesDBMaster.IsSectionExists("4000//eeproms//eeprom", "type3", "access_type"));
        }

        [Fact]
        public void GetIndirectMem_ReadsIndirectMemoryEntries()
        {
            IndirectMem mem = Assert.Single(ModulesDBMaster.GetIndirectMem("1000", db));
            Assert.Equal(new[] { "status", "pci", "0x20", "0xFF", "2", string.Empty },
                new[] { mem.comments, mem.access_type, mem.offset, mem.Mask, mem.Shift, mem.optional_access_device_id });
        }

        [Fact]
        public void GetLinkTo_FollowsLinkedDevices()
        {
            // With no cpuid all three links of 1000 are returned. Cpuid "0xA1" keeps 2000 and 3000
            // and "B2" keeps 4000, while "C3" matches no link and gives null.
            Assert.Equal(new[] { "2000", "3000", "4000" }, ModulesDBMaster.GetLinkToDevIDList("1000", ModulesDBMaster.GetLinkTo("0x1000")));
            Assert.Equal(new[] { "2000", "3000" }, ModulesDBMaster.GetLinkToDevIDList("1000", ModulesDBMaster.GetLinkTo("1000", "0xA1")));
            Assert.Equal(new[] { "4000" }, ModulesDBMaster.GetLinkToDevIDList("1000", ModulesDBMaster.GetLinkTo("1000", "B2")));
            Assert.Equal(new[] { "3000" }, ModulesDBMaster.GetLinkToDevIDList("4000", ModulesDBMaster.GetLinkTo("4000", "D4")));
            Assert.Null(ModulesDBMaster.GetLinkTo("1000", "C3"));
        }

        [Fact]
        public void FlowTypes_GatherDistinctArgumentsOfLinkedDevices()
        {
            List<PltCfgXmlFlowArgs> flows = ModulesDBMaster.GetFlowTypes("2000");
            // Device 2000's flow types come back in file order as type and argument pairs.
            Assert.Equal(new[] { "scan", "a", "dump", "b" }, new[] { flows[0].FlowType, flows[0].FlowArgument, flows[1].FlowType, flows[1].FlowArgument });

            List<KeyValuePair<string, string>> gathered = PltCfgXmlFlowArgs.GetArgs(ModulesDBMaster.GetLinkTo("1000", "A1"));
            // Links of 1000 for cpuid A1 reach 2000 and 3000. Their pairs are gathered in order,
            // and "scan" appears twice because its arguments differ. The "reset" pair has an empty
            // argument.
            Assert.Equal(new[] { "scan:a", "dump:b", "scan:c", "reset:" }, gathered.ConvertAll(kvp => kvp.Key + ":" + kvp.Value));

            // Wrapping the pairs keeps their order, so the third becomes type "scan" with argument
            // "c".
            List<PltCfgXmlFlowArgs> wrapped = PltCfgXmlFlowArgs.GetArgs(gathered.ToArray());
            Assert.Equal(new[] { "scan", "c" }, new[] { wrapped[2].FlowType, wrapped[2].FlowArgument });
        }
    }
}
