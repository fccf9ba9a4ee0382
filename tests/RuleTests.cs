/*
 * Checks the failure behavior of the look-ups: which ones return null or an empty list for empty
 * or unknown input, and which throw a plain Exception with a fixed message. It also covers
 * branches the lookup tests do not reach. Examples are EEPROM entries without an access type and
 * fuse ranges that yield no result. It shares the "ModulesDB" collection and the per-test reset of
 * XmlSchema with the lookup tests.
 */
using System;
using System.Collections.Generic;
using Intel.SSR.Common.Templates;
using Xunit;

namespace ModulesDB.Tests
{
    /// <summary>
    /// The error paths and branches that the look-ups rest on.
    /// </summary>
    [Collection("ModulesDB")]
    public class RuleTests
    {
        private string db;

        public RuleTests()
        {
            // Clears any injected or cached document so each test reads the file at the default
            // path.
            ModulesDBMaster.XmlSchema = null;
            db = ModulesDBMaster.PathToXmlDB;
        }

        [Fact]
        public void EmptyOrUnknownDevice_TemplateLookupsGiveNullOrEmpty()
        {
            Assert.Null(ModulesDBMaster.GetTemplate1(string.Empty, "sensor", db));
            Assert.Null(ModulesDBMaster.GetTemplate1("9999", "sensor", db));
            Assert.Null(ModulesDBMaster.GetTemplates1("1000", string.Empty, db));
            Assert.Null(ModulesDBMaster.GetMemoryTemplates(string.Empty, db));
            // An unknown device gives an empty list here, where the other template look-ups give
            // null.
            Assert.Empty(ModulesDBMaster.GetVoltagesTemplates("9999", db));
            Assert.Null(ModulesDBMaster.GetFlowTypes(string.Empty));
            Assert.Null(ModulesDBMaster.GetLinkTo(null));
            // An unknown ID gives null, but an empty ID throws.
            Assert.Null(ModulesDBMaster.GetHeaderProperty("9999", "mspace", db));
        }

        [Fact]
        public void EmptyOrUnknownDevice_HeaderLookupsThrow()
        {
            Assert.Equal("Wrong input parameters!", Assert.Throws<Exception>(() => ModulesDBMaster.GetHeaderProperty(string.Empty, "mspace", db)).Message);
            // An empty ID and a missing file fail with the same message, while an unknown ID only
            // gives null.
            Assert.Equal("ERROR: bad input", Assert.Throws<Exception>(() => ModulesDBMaster.GetDeviceHeader(string.Empty, db)).Message);
            Assert.Equal("ERROR: bad input", Assert.Throws<Exception>(() => ModulesDBMaster.GetDeviceHeader("1000", db + ".missing")).Message);
            // One empty ID anywhere in the list fails the whole batch.
            Assert.Equal("ERROR: Bad devIds input", Assert.Throws<Exception>(() => ModulesDBMaster.GetDevicesHeaders(new List<string> { "1000", string.Empty }, db)).Message);
            Assert.Equal("DeviceID can not be empty!", Assert.Throws<Exception>(() => ModulesDBMaster.GetType1(string.Empty, db)).Message);
            // Unlike the template look-ups, an unknown device throws here.
            Assert.StartsWith("ERROR: Could not find the device id", Assert.Throws<Exception>(() => ModulesDBMaster.GetIndirectMem("9999", db)).Message);
        }

        [Fact]
        public void EepromWithoutAccessType_StopsType1AndType2_IsSkippedByType3AndType4()
        {
            // For device 4000 the first two EEPROM types return null, while GetType3 and GetType4
            // still find their entries.
            Assert.Null(ModulesDBMaster.GetType1("4000", db));
            Assert.Null(ModulesDBMaster.GetType2("4000", db));
            Assert.Equal("0x33", ModulesDBMaster.GetType3("4000", db).Contol_reg);
            Assert.Equal("0x44", ModulesDBMaster.GetType4("4000", db).Command);
        }

        [Fact]
        public void GetFuseProcFieldBits_NullForMissingElementOrUnparsableRange()
        {
            // Both devices give null rather than a partly filled FUSE_PROC_FIELDS_BITS.
            Assert.Null(ModulesDBMaster.GetFuseProcFieldBits("2000", db));
            Assert.Null(ModulesDBMaster.GetFuseProcFieldBits("3000", db));
        }
    }
}
