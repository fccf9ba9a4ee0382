/*
 * Answers queries against one XML module database, loaded from disk once and kept in a static
 * cache. Each device is an element named "_" plus its ID, normally under a Modules root. Query
 * methods strip a leading "0x" from the ID, build an XPath from it and either return raw
 * attributes or map matched nodes into template objects through FillTemplate1Properties. Each
 * query gets its document from LoadXMLDB, so PathToXmlDB must be set before the first query. After
 * that the cached document is used until XmlSchema is set to null. The path arguments that many
 * methods take never choose the file that is read; some only gate the call through File.Exists.
 */
using System;
using System.Collections.Generic;
using Intel.SSR.Common.Paths;
using System.Xml;
using System.IO;
using tutilities;

namespace Intel.SSR.Common.Templates
{
    /// <summary>
    /// Holds only static members, so every caller in the process shares one cached document and one
    /// configured path.
    /// </summary>
    public class ModulesDBMaster
    {
        #region Properties
        /// <summary>
        /// Evaluated once, when the type is initialised, from the current directory at that moment;
        /// assigning PathToXmlDB replaces it.
        /// </summary>
        private static string pathToXml = System.IO.Path.Combine(Intel.SSR.Common.Paths.Paths.CurrentDirectory, "ModulsDB.xml");
        /// <summary>
        /// Changing the path affects only loads that happen while the cache is empty; an already
        /// loaded document is still returned.
        /// </summary>
        public static string PathToXmlDB
        {
            get { return pathToXml; }
            set { pathToXml = value; }
        }

        /// <summary>
        /// Cache for the parsed database; null means the next LoadXMLDB call reads the file.
        /// </summary>
        private static XmlDocument xmlSchema = null;

        /// <summary>
        /// Assigning a document here makes every query use it without touching disk; assigning null
        /// forces the next LoadXMLDB to reread from PathToXmlDB.
        /// </summary>
        public static XmlDocument XmlSchema
        {
            get { return ModulesDBMaster.xmlSchema; }
            set { ModulesDBMaster.xmlSchema = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the cached document when present; otherwise parses the file at the static path,
        /// stores it and returns it.
        /// </summary>
        public static XmlDocument LoadXMLDB()
        {
            // Cache hit: no check is made that the file still exists or matches the current
            // PathToXmlDB.
            if (xmlSchema != null) return xmlSchema;

            XmlDocument xml = new XmlDocument();
            // A missing file throws and leaves the cache null, so a later call tries again once
            // the file is present.
            if (File.Exists(ModulesDBMaster.pathToXml))
            {
                xml.Load(ModulesDBMaster.pathToXml);
                // The document is stored only after Load succeeds; malformed XML throws out of
                // Load and nothing is cached.
                xmlSchema = xml;
            }
            else
            {
                throw new Exception(string.Format("Can not find {0} file!", ModulesDBMaster.pathToXml));
            }
            return xml;
        }

        /// <summary>
        /// Searches the whole document, not only under Modules, for an element named "_" plus
        /// deviceID, with no "0x" stripping. For example, "1A2B" matches an element "_1A2B" at any
        /// depth, while "0x1A2B" would need an element literally named "_0x1A2B". Load and XPath
        /// errors propagate to the caller.
        /// </summary>
        public static bool IsDeviceExist(string deviceID)
        {
            try
            {
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                // An ID containing characters that are not valid in an XPath name makes
                // SelectNodes throw, which reaches the caller through the rethrow.
                XmlNodeList modulesList = xml.SelectNodes("//_" + deviceID);
                if (modulesList.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The pathToXml argument is not read. Returns the IDs of the direct children of the first
        /// Modules element whose htype is "board" in any letter case, in document order.
        /// </summary>
        public static List<string> GetDevicesIDofBoards(string pathToXml)
        {
            XmlNode modulesNode = null;
            XmlNodeList modulsList = null;
            try
            {
                List<string> _deviceIdList = new List<string>();
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                // With no Modules element, modulesNode is null and the next line throws a
                // NullReferenceException, which the outer catch passes on.
                modulesNode = xml.SelectSingleNode("//Modules");
                modulsList = modulesNode.ChildNodes;
                for (int i = 0; i < modulsList.Count; i++)
                {
                    // The per-child try lets one odd child be skipped instead of ending the scan;
                    // comment or text children have null Attributes and land in the empty catch.
                    try
                    {
                        // The null check comes first so that an element without htype is skipped
                        // without reading a missing attribute; "Board" and "BOARD" both match
                        // after ToLower.
                        if (modulsList[i].Attributes.GetNamedItem("htype") != null && modulsList[i].Attributes["htype"].Value.ToLower() == "board")
                        {
                            // Drops the first character of the element name, the leading
                            // underscore: "_1A2B" gives "1A2B".
                            _deviceIdList.Add(modulsList[i].Name.Remove(0, 1));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return _deviceIdList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Extract Different Templates from node

        /// <summary>
        /// Copies one node's attributes into a new Template1, one field per attribute. A missing
        /// attribute gives string.Empty, except mem_arrange, read_data_type and logiccondition,
        /// which get fixed defaults, and arguments, which keeps whatever Template1 starts with.
        /// Many values pass through Converter.Remove0x; the rest are copied verbatim. The node must
        /// be an element, because a node with null Attributes throws on the first check. Each call
        /// also does one header lookup for memSpace.
        /// </summary>
        private static Template1 FillTemplate1Properties(XmlNode node, string devID)
        {
            Template1 _template = new Template1();
            // The only attribute without an else branch, so a missing arguments attribute leaves
            // the field at its initial Template1 value rather than string.Empty.
            if (node.Attributes.GetNamedItem("arguments") != null)
            {
                _template.arguments = node.Attributes["arguments"].Value;
            }
            if (node.Attributes.GetNamedItem("python_arguments") != null)
            {
                _template.python_arguments = node.Attributes["python_arguments"].Value;
            }
            else
            {
                _template.python_arguments = string.Empty;
            }
            if (node.Attributes.GetNamedItem("device_relative_location") != null)
            {
                _template.device_relative_location = node.Attributes["device_relative_location"].Value;
            }
            else
            {
                _template.device_relative_location = string.Empty;
            }
            if (node.Attributes.GetNamedItem("total_devices_on_card") != null)
            {
                _template.total_devices_on_card = node.Attributes["total_devices_on_card"].Value;
            }
            else
            {
                _template.total_devices_on_card = string.Empty;
            }

            if (node.Attributes.GetNamedItem("comments") != null)
            {
                _template.comments = node.Attributes["comments"].Value;
            }
            else
            {
                _template.comments = string.Empty;
            }

            if (node.Attributes.GetNamedItem("channel_number") != null)
            {
                _template.channel_number = node.Attributes["channel_number"].Value;
            }
            else
            {
                _template.channel_number = string.Empty;
            }
            if (node.Attributes.GetNamedItem("cpu_number") != null)
            {
                _template.cpu_number = node.Attributes["cpu_number"].Value;
            }
            else
            {
                _template.cpu_number = string.Empty;
            }
            #region SUB ACCESS SECTION
            // In this block the three sub-access IDs and sub_offset go through Remove0x, while
            // sub_bar is copied unchanged.
            if (node.Attributes.GetNamedItem("sub_access_device_id") != null)
            {
                _template.sub_access_device_id = tutilities.Converter.Remove0x(node.Attributes["sub_access_device_id"].Value);

            }
            else
            {
                _template.sub_access_device_id = string.Empty;
            }
            if (node.Attributes.GetNamedItem("sub_access_type") != null)
            {
                _template.sub_access_type = tutilities.Converter.Remove0x(node.Attributes["sub_access_type"].Value);

            }
            else
            {
                _template.sub_access_type = string.Empty;
            }
            if (node.Attributes.GetNamedItem("sub_access_vendor_id") != null)
            {
                _template.sub_access_vendor_id = tutilities.Converter.Remove0x(node.Attributes["sub_access_vendor_id"].Value);

            }
            else
            {
                _template.sub_access_vendor_id = string.Empty;
            }
            if (node.Attributes.GetNamedItem("sub_bar") != null)
            {
                _template.sub_bar = node.Attributes["sub_bar"].Value;

            }
            else
            {
                _template.sub_bar = string.Empty;
            }
            if (node.Attributes.GetNamedItem("sub_offset") != null)
            {
                _template.sub_offset = tutilities.Converter.Remove0x(node.Attributes["sub_offset"].Value);

            }
            else
            {
                _template.sub_offset = string.Empty;
            }
            #endregion
            // access_type is copied as written; GetType1 to GetType4 compare the same attribute
            // case-insensitively.
            if (node.Attributes.GetNamedItem("access_type") != null)
            {
                _template.access_type = node.Attributes["access_type"].Value;

            }
            else
            {
                _template.access_type = string.Empty;
            }
            // The access and optional-access device and vendor IDs all pass through Remove0x.
            if (node.Attributes.GetNamedItem("access_device_id") != null)
            {
                _template.access_device_id = tutilities.Converter.Remove0x(node.Attributes["access_device_id"].Value);

            }
            else
            {
                _template.access_device_id = string.Empty;
            }
            if (node.Attributes.GetNamedItem("access_vendor_id") != null)
            {
                _template.access_vendor_id = tutilities.Converter.Remove0x(node.Attributes["access_vendor_id"].Value);

            }
            else
            {
                _template.access_vendor_id = string.Empty;
            }

            if (node.Attributes.GetNamedItem("optional_access_device_id") != null)
            {
                _template.optional_access_device_id = tutilities.Converter.Remove0x(node.Attributes["optional_access_device_id"].Value);

            }
            else
            {
                _template.optional_access_device_id = string.Empty;
            }
            if (node.Attributes.GetNamedItem("optional_access_vendor_id") != null)
            {
                _template.optional_access_vendor_id = tutilities.Converter.Remove0x(node.Attributes["optional_access_vendor_id"].Value);

            }
            else
            {
                _template.optional_access_vendor_id = string.Empty;
            }

            // bar is stored verbatim; offset and mask below go through Remove0x, while size and
            // shift do not.
            if (node.Attributes.GetNamedItem("bar") != null)
            {
                _template.bar = node.Attributes["bar"].Value;

            }
            else
            {
                _template.bar = string.Empty;
            }
            if (node.Attributes.GetNamedItem("offset") != null)
            {
                _template.offset = tutilities.Converter.Remove0x(node.Attributes["offset"].Value);

            }
            else
            {
                _template.offset = string.Empty;
            }
            if (node.Attributes.GetNamedItem("size") != null)
            {
                _template.size = node.Attributes["size"].Value;
            }
            else
            {
                _template.size = string.Empty;

            }
            if (node.Attributes.GetNamedItem("mask") != null)
            {
                _template.mask = tutilities.Converter.Remove0x(node.Attributes["mask"].Value);

            }
            else
            {
                _template.mask = string.Empty;
            }
            if (node.Attributes.GetNamedItem("shift") != null)
            {
                _template.shift = node.Attributes["shift"].Value;
            }
            else
            {
                _template.shift = string.Empty;
            }
            // devid is the ID the caller passed, normally already stripped of "0x", not a value
            // read from the node.
            _template.devid = devID;
            // Looks up the mspace attribute of the device element under Modules. The result is
            // null when the device element or the attribute is missing. The value is raw, such as
            // "h", and is not mapped to "host" as GetDeviceMemSpace does. An empty devID makes
            // GetHeaderProperty throw out of this method.
            _template.memSpace = GetHeaderProperty(devID, "mspace", pathToXml);

            if (node.Attributes.GetNamedItem("translations") != null)
            {
                _template.translations = node.Attributes["translations"].Value;
            }
            else
            {
                _template.translations = string.Empty;
            }

            if (node.Attributes.GetNamedItem("passmessage") != null)
            {
                _template.passmessage = node.Attributes["passmessage"].Value;
            }
            else
            {
                _template.passmessage = string.Empty;
            }

            if (node.Attributes.GetNamedItem("failmessage") != null)
            {
                _template.failmessage = node.Attributes["failmessage"].Value;
            }
            else
            {
                _template.failmessage = string.Empty;
            }

            if (node.Attributes.GetNamedItem("equalto") != null)
            {
                _template.equalto = node.Attributes["equalto"].Value;
            }
            else
            {
                _template.equalto = string.Empty;
            }
            if (node.Attributes.GetNamedItem("indexstart") != null)
            {
                _template.indexStart = node.Attributes["indexstart"].Value;
            }
            else
            {
                _template.indexStart = string.Empty;
            }
            if (node.Attributes.GetNamedItem("extrabytes") != null)
            {
                _template.extrabytes = node.Attributes["extrabytes"].Value;
            }
            else
            {
                _template.extrabytes = string.Empty;
            }
            if (node.Attributes.GetNamedItem("device_address_write") != null)
            {
                _template.deviceAddressWrite = tutilities.Converter.Remove0x(node.Attributes["device_address_write"].Value);
            }
            else
            {
                _template.deviceAddressWrite = string.Empty;
            }
            if (node.Attributes.GetNamedItem("write_buffers") != null)
            {
                _template.writeBuffers = node.Attributes["write_buffers"].Value;
            }
            else
            {
                _template.writeBuffers = string.Empty;
            }
            // Default when the node gives no byte order.
            if (node.Attributes.GetNamedItem("mem_arrange") != null)
            {
                _template.memArrange = node.Attributes["mem_arrange"].Value;
            }
            else
            {
                _template.memArrange = "little_endian";
            }
            if (node.Attributes.GetNamedItem("write_buffer") != null)
            {
                _template.writeBuffer = node.Attributes["write_buffer"].Value;
            }
            else
            {
                _template.writeBuffer = string.Empty;
            }
            // Default read format when none is given.
            if (node.Attributes.GetNamedItem("read_data_type") != null)
            {
                _template.readDataType = node.Attributes["read_data_type"].Value;
            }
            else
            {
                _template.readDataType = "hex";
            }
            // The default is the string "True", not a boolean, so consumers must parse or compare
            // it as text.
            if (node.Attributes.GetNamedItem("logiccondition") != null)
            {
                _template.logicCondition = node.Attributes["logiccondition"].Value;
            }
            else
            {
                _template.logicCondition = "True";
            }

            // spare1 to spare8 all pass through Remove0x and default to string.Empty.
            if (node.Attributes.GetNamedItem("spare1") != null)
            {
                _template.spare1 = tutilities.Converter.Remove0x(node.Attributes["spare1"].Value);
            }
            else
            {
                _template.spare1 = string.Empty;
            }
            if (node.Attributes.GetNamedItem("spare2") != null)
            {
                _template.spare2 = tutilities.Converter.Remove0x(node.Attributes["spare2"].Value);
            }
            else
            {
                _template.spare2 = string.Empty;
            }
            if (node.Attributes.GetNamedItem("spare3") != null)
            {
                _template.spare3 = tutilities.Converter.Remove0x(node.Attributes["spare3"].Value);
            }
            else
            {
                _template.spare3 = string.Empty;
            }
            if (node.Attributes.GetNamedItem("spare4") != null)
            {
                _template.spare4 = tutilities.Converter.Remove0x(node.Attributes["spare4"].Value);
            }
            else
            {
                _template.spare4 = string.Empty;
            }
            if (node.Attributes.GetNamedItem("spare5") != null)
            {
                _template.spare5 = tutilities.Converter.Remove0x(node.Attributes["spare5"].Value);
            }
            else
            {
                _template.spare5 = string.Empty;
            }
            if (node.Attributes.GetNamedItem("spare6") != null)
            {
                _template.spare6 = tutilities.Converter.Remove0x(node.Attributes["spare6"].Value);
            }
            else
            {
                _template.spare6 = string.Empty;
            }
            if (node.Attributes.GetNamedItem("spare7") != null)
            {
                _template.spare7 = tutilities.Converter.Remove0x(node.Attributes["spare7"].Value);
            }
            else
            {
                _template.spare7 = string.Empty;
            }
            if (node.Attributes.GetNamedItem("spare8") != null)
            {
                _template.spare8 = tutilities.Converter.Remove0x(node.Attributes["spare8"].Value);
            }
            else
            {
                _template.spare8 = string.Empty;
            }
            if (node.Attributes.GetNamedItem("fru_field_number") != null)
            {
                _template.fru_field_number = tutilities.Converter.Remove0x(node.Attributes["fru_field_number"].Value);
            }
            else
            {
                _template.fru_field_number = string.Empty;
            }
            // python_script, python_version and file_path also pass through Remove0x even though
            // they hold script or path text.
            if (node.Attributes.GetNamedItem("python_script") != null)
            {
                _template.python_script = tutilities.Converter.Remove0x(node.Attributes["python_script"].Value);
            }
            else
            {
                _template.python_script = string.Empty;
            }
            if (node.Attributes.GetNamedItem("python_version") != null)
            {
                _template.python_version = tutilities.Converter.Remove0x(node.Attributes["python_version"].Value);
            }
            else
            {
                _template.python_version = string.Empty;
            }
            if (node.Attributes.GetNamedItem("file_path") != null)
            {
                _template.file_path = tutilities.Converter.Remove0x(node.Attributes["file_path"].Value);
            }
            else
            {
                _template.file_path = string.Empty;
            }
            // Stored under the property name SignBit, unlike the snake_case names of the fields
            // around it.
            if (node.Attributes.GetNamedItem("sign_bit") != null)
            {
                _template.SignBit = tutilities.Converter.Remove0x(node.Attributes["sign_bit"].Value);
            }
            else
            {
                _template.SignBit = string.Empty;
            }
            if (node.Attributes.GetNamedItem("device_index") != null)
            {
                _template.device_index = tutilities.Converter.Remove0x(node.Attributes["device_index"].Value);
            }
            else
            {
                _template.device_index = string.Empty;
            }
            if (node.Attributes.GetNamedItem("pss_field_number") != null)
            {
                _template.pss_field_number = tutilities.Converter.Remove0x(node.Attributes["pss_field_number"].Value);
            }
            else
            {
                _template.pss_field_number = string.Empty;
            }
            #region TTK
            // Every attribute in this block passes through Remove0x and defaults to string.Empty.
            if (node.Attributes.GetNamedItem("on_target") != null)
            {
                _template.on_target = tutilities.Converter.Remove0x(node.Attributes["on_target"].Value);
            }
            else
            {
                _template.on_target = string.Empty;
            }
            if (node.Attributes.GetNamedItem("bus") != null)
            {
                _template.bus = tutilities.Converter.Remove0x(node.Attributes["bus"].Value);
            }
            else
            {
                _template.bus = string.Empty;
            }
            if (node.Attributes.GetNamedItem("device") != null)
            {
                _template.device = tutilities.Converter.Remove0x(node.Attributes["device"].Value);
            }
            else
            {
                _template.device = string.Empty;
            }
            if (node.Attributes.GetNamedItem("function") != null)
            {
                _template.function = tutilities.Converter.Remove0x(node.Attributes["function"].Value);
            }
            else
            {
                _template.function = string.Empty;
            }
            if (node.Attributes.GetNamedItem("speed") != null)
            {
                _template.speed = tutilities.Converter.Remove0x(node.Attributes["speed"].Value);
            }
            else
            {
                _template.speed = string.Empty;
            }
            if (node.Attributes.GetNamedItem("tcl_scan_script") != null)
            {
                _template.tcl_scan_script = tutilities.Converter.Remove0x(node.Attributes["tcl_scan_script"].Value);
            }
            else
            {
                _template.tcl_scan_script = string.Empty;
            }
            if (node.Attributes.GetNamedItem("tcl_args") != null)
            {
                _template.tcl_args = tutilities.Converter.Remove0x(node.Attributes["tcl_args"].Value);
            }
            else
            {
                _template.tcl_args = string.Empty;
            }
            #endregion
            #region BLT
            // blt_field is treated the same way as the block above.
            if (node.Attributes.GetNamedItem("blt_field") != null)
            {
                _template.blt_field = tutilities.Converter.Remove0x(node.Attributes["blt_field"].Value);
            }
            else
            {
                _template.blt_field = string.Empty;
            }
            #endregion
            return _template;
        }

        #endregion

        /// <summary>
        /// The pathToXml argument is not read. Each source element under a memory element of the
        /// device, found anywhere in the document, becomes one MemTemplate built from its Template1
        /// plus type and slot_id. Every failure gives null, including empty input, a null devID, a
        /// missing database file and a bad XPath; a device with no matches gives an empty list.
        /// </summary>
        public static List<MemTemplate> GetMemoryTemplates(string devID, string pathToXml)
        {
            XmlNodeList xmlNodes = null;
            List<MemTemplate> templates = null;
            Template1 templ = null;
            try
            {
                // A null devID passes this test, then throws on Trim just below; the outer catch
                // turns that into null.
                if (devID == string.Empty)
                {
                    throw new Exception("Wrong input parameters!");
                }
                // Only the prefixed form is trimmed: " 0x1A2B " becomes "1A2B", but " 1A2B " keeps
                // its spaces, makes an invalid XPath and returns null.
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                templates = new List<MemTemplate>();
                try
                {
                    // "//memory//source" matches source elements at any depth below any memory
                    // element of the device.
                    xmlNodes = xml.SelectNodes("//_" + devID + "//memory//source");
                }
                catch (Exception)
                {
                    return null;
                }
                MemTemplate memTemplate;
                // One node that makes FillTemplate1Properties throw discards the whole list,
                // because the outer catch returns null.
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    templ = ModulesDBMaster.FillTemplate1Properties(xmlNodes[i], devID);
                    // The Template1 is converted first, and then the two memory-only attributes
                    // are set on the result.
                    memTemplate = MemTemplate.GetTemplate(templ);
                    if (xmlNodes[i].Attributes.GetNamedItem("type") != null)
                    {
                        memTemplate.Type = xmlNodes[i].Attributes["type"].Value;
                    }
                    else
                    {
                        memTemplate.Type = string.Empty;
                    }
                    if (xmlNodes[i].Attributes.GetNamedItem("slot_id") != null)
                    {
                        memTemplate.SlotId = xmlNodes[i].Attributes["slot_id"].Value;
                    }
                    else
                    {
                        memTemplate.SlotId = string.Empty;
                    }
                    templates.Add(memTemplate);
                }
                return templates;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same flow as GetMemoryTemplates, but the search is limited to devices under Modules and
        /// reads source elements below voltages_settings. It adds names, values and two constants
        /// per entry.
        /// </summary>
        public static List<VolatagesTemplate> GetVoltagesTemplates(string devID, string pathToXml)
        {
            XmlNodeList xmlNodes = null;
            List<VolatagesTemplate> templates = null;
            VolatagesTemplate voltageTempl = null;
            try
            {
                if (devID == string.Empty)
                {
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                templates = new List<VolatagesTemplate>();
                try
                {
                    // Example: devID "0x1A2B" yields
                    // "//Modules//_1A2B//voltages_settings//source".
                    xmlNodes = xml.SelectNodes("//Modules//_" + devID + "//voltages_settings//source");
                }
                catch (Exception)
                {
                    return null;
                }
                Template1 templ;
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    templ = ModulesDBMaster.FillTemplate1Properties(xmlNodes[i], devID);
                    voltageTempl = VolatagesTemplate.GetTemplate(templ);

                    // voltages_names and voltages_values are kept as single raw strings; no
                    // splitting happens here.
                    if (xmlNodes[i].Attributes.GetNamedItem("voltages_names") != null)
                    {
                        voltageTempl.voltages_names = xmlNodes[i].Attributes["voltages_names"].Value;
                    }
                    else
                    {
                        voltageTempl.voltages_names = string.Empty;
                    }
                    if (xmlNodes[i].Attributes.GetNamedItem("voltages_values") != null)
                    {
                        voltageTempl.voltages_values = xmlNodes[i].Attributes["voltages_values"].Value;
                    }
                    else
                    {
                        voltageTempl.voltages_values = string.Empty;
                    }
                    if (xmlNodes[i].Attributes.GetNamedItem("const_a") != null)
                    {
                        voltageTempl.Const_a = xmlNodes[i].Attributes["const_a"].Value;
                    }
                    else
                    {
                        // The constants default to the text "0.0", not to string.Empty, so a
                        // consumer can parse them without special-casing.
                        voltageTempl.Const_a = "0.0";
                    }
                    if (xmlNodes[i].Attributes.GetNamedItem("const_b") != null)
                    {
                        voltageTempl.Const_b = xmlNodes[i].Attributes["const_b"].Value;
                    }
                    else
                    {
                        voltageTempl.Const_b = "0.0";
                    }
                    templates.Add(voltageTempl);
                }
                return templates;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region Extraction FUSE_PROC_FIELDS_BITS
        /// <summary>
        /// Parses a "low-high" range into the two ref targets: " 12 - 15 " gives low 12 and high
        /// 15. With no dash the second index throws IndexOutOfRangeException; text that is not an
        /// integer throws FormatException. Extra parts, as in "1-2-3", are ignored. A leading
        /// minus, as in "-1-2", yields an empty first part and a FormatException. low is assigned
        /// before high is parsed, so a failure can leave low already updated.
        /// </summary>
        static private void GetFuseProcFieldBitsLowHigh(string value, ref int low, ref int high)
        {
            try
            {
                string val = value.Trim();
                string[] buffFuseProcFieldBits;

                buffFuseProcFieldBits = val.Split(new Char[] { '-' });

                low = int.Parse(buffFuseProcFieldBits[0].Trim());
                high = int.Parse(buffFuseProcFieldBits[1].Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The pathToXml argument is not read, and there is no empty-ID check. Reads a single
        /// FUSE_PROC_FIELDS_BITS element of the device and fills the low and high pair for each
        /// range attribute present. Missing attributes leave their pair at the object's initial
        /// values. Any failure gives null: no such element (Attributes on null throws), a malformed
        /// range, a null devID or a load error.
        /// </summary>
        public static FUSE_PROC_FIELDS_BITS GetFuseProcFieldBits(string devID, string pathToXml)
        {
            XmlNode xmlNode = null;
            // Created before the try, so attributes parsed before a failure are lost with it,
            // because the catch returns null rather than the partial object.
            FUSE_PROC_FIELDS_BITS fuseProcFieldsBits = new FUSE_PROC_FIELDS_BITS();
            try
            {
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                try
                {
                    // SelectSingleNode takes the first match in document order if the device has
                    // several such elements.
                    xmlNode = xml.SelectSingleNode("//Modules//_" + devID + "//FUSE_PROC_FIELDS_BITS");
                }
                catch (Exception)
                {
                    return null;
                }
                if (xmlNode.Attributes.GetNamedItem("y_die_location_bits") != null)
                {
                    // The fields are passed by ref, so FUSE_PROC_FIELDS_BITS must expose them as
                    // fields, not properties, for this to compile.
                    GetFuseProcFieldBitsLowHigh(xmlNode.Attributes["y_die_location_bits"].Value, ref fuseProcFieldsBits.y_die_location_bit_low, ref fuseProcFieldsBits.y_die_location_bit_high);
                }
                if (xmlNode.Attributes.GetNamedItem("x_die_location_bits") != null)
                {
                    GetFuseProcFieldBitsLowHigh(xmlNode.Attributes["x_die_location_bits"].Value, ref fuseProcFieldsBits.x_die_location_bit_low, ref fuseProcFieldsBits.x_die_location_bit_high);
                }
                if (xmlNode.Attributes.GetNamedItem("visual_waifer_number_bits") != null)
                {
                    GetFuseProcFieldBitsLowHigh(xmlNode.Attributes["visual_waifer_number_bits"].Value, ref fuseProcFieldsBits.visual_waifer_number_bit_low, ref fuseProcFieldsBits.visual_waifer_number_bit_high);
                }
                if (xmlNode.Attributes.GetNamedItem("sequential_eng_number_bits") != null)
                {
                    GetFuseProcFieldBitsLowHigh(xmlNode.Attributes["sequential_eng_number_bits"].Value, ref fuseProcFieldsBits.sequential_eng_number_bit_low, ref fuseProcFieldsBits.sequential_eng_number_bit_high);
                }
                if (xmlNode.Attributes.GetNamedItem("sequential_lot_sn_bits") != null)
                {
                    GetFuseProcFieldBitsLowHigh(xmlNode.Attributes["sequential_lot_sn_bits"].Value, ref fuseProcFieldsBits.sequential_lot_sn_bit_low, ref fuseProcFieldsBits.sequential_lot_sn_bit_high);
                }
                if (xmlNode.Attributes.GetNamedItem("ww_id") != null)
                {
                    GetFuseProcFieldBitsLowHigh(xmlNode.Attributes["ww_id"].Value, ref fuseProcFieldsBits.ww_id_low, ref fuseProcFieldsBits.ww_id_high);
                }
                if (xmlNode.Attributes.GetNamedItem("year_id") != null)
                {
                    GetFuseProcFieldBitsLowHigh(xmlNode.Attributes["year_id"].Value, ref fuseProcFieldsBits.year_id_low, ref fuseProcFieldsBits.year_id_high);
                }
                if (xmlNode.Attributes.GetNamedItem("fab_id") != null)
                {
                    GetFuseProcFieldBitsLowHigh(xmlNode.Attributes["fab_id"].Value, ref fuseProcFieldsBits.fab_id_low, ref fuseProcFieldsBits.fab_id_high);
                }
                return fuseProcFieldsBits;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Same flow as GetMemoryTemplates, but for source elements below jumpers_settings under
        /// Modules; ref_des and active_bits are added to each JumpersTemplate.
        /// </summary>
        public static List<JumpersTemplate> GetJumpersTemplates(string devID, string pathToXml)
        {
            XmlNodeList xmlNodes = null;
            List<JumpersTemplate> templates = null;
            JumpersTemplate jumperTempl = null;
            try
            {
                if (devID == string.Empty)
                {
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                templates = new List<JumpersTemplate>();
                try
                {
                    xmlNodes = xml.SelectNodes("//Modules//_" + devID + "//jumpers_settings//source");
                }
                catch (Exception)
                {
                    return null;
                }
                Template1 templ;
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    templ = ModulesDBMaster.FillTemplate1Properties(xmlNodes[i], devID);
                    jumperTempl = JumpersTemplate.GetTemplate(templ);
                    if (xmlNodes[i].Attributes.GetNamedItem("ref_des") != null)
                    {
                        jumperTempl.refDes = xmlNodes[i].Attributes["ref_des"].Value;
                    }
                    else
                    {
                        jumperTempl.refDes = string.Empty;
                    }

                    if (xmlNodes[i].Attributes.GetNamedItem("active_bits") != null)
                    {
                        jumperTempl.ActiveBits = xmlNodes[i].Attributes["active_bits"].Value;
                    }
                    else
                    {
                        jumperTempl.ActiveBits = string.Empty;
                    }
                    templates.Add(jumperTempl);
                }
                return templates;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The pathToXml argument is not read. Returns one attribute of the device element under
        /// Modules. It returns null when the device or the attribute is absent, or when the XPath
        /// cannot be evaluated. An empty devID or propName, and a load failure, are thrown to the
        /// caller rather than turned into null.
        /// </summary>
        public static string GetHeaderProperty(string devID, string propName, string pathToXml)
        {
            XmlNode xmlNode = null;

            try
            {
                if (devID == string.Empty || propName == string.Empty)
                {
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                try
                {
                    // Example: devID "0x1A2B" and propName "mspace" select "//Modules//_1A2B" and
                    // return its mspace attribute. When several elements share that name, only the
                    // first in document order is read.
                    string xpath = "//Modules//_" + devID;
                    xmlNode = xml.SelectSingleNode(xpath);
                    if (xmlNode == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (xmlNode.Attributes.GetNamedItem(propName) != null)
                        {
                            return xmlNode.Attributes[propName].Value;
                        }
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                // Reached when the device exists but lacks the requested attribute.
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps each node in order into a Template1. Any failure gives null for the whole list
        /// rather than a partial one: a null list, a non-element node, or an empty deviceID, which
        /// makes the memSpace lookup throw.
        /// </summary>
        public static List<Template1> GetTemplates1(XmlNodeList nodes, string deviceID)
        {
            Template1 _template = null;

            List<Template1> templates = new List<Template1>();
            try
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    _template = ModulesDBMaster.FillTemplate1Properties(nodes[i], deviceID);
                    templates.Add(_template);
                }
                return templates;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// templateName is appended as a raw XPath step, so it may itself contain a path such as
        /// "a//b". Every match at any depth below the device is returned in document order. Bad
        /// input or any mapping failure gives null; no match gives an empty list.
        /// </summary>
        public static List<Template1> GetTemplates1(string devID, string templateName, XmlDocument document)
        {
            XmlNodeList xmlNodes = null;
            Template1 templ = null;

            List<Template1> templates = new List<Template1>();
            try
            {
                // Returned as null by the outer catch, not thrown, unlike GetHeaderProperty.
                if (devID == string.Empty || templateName == string.Empty)
                {
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }

                string xpath;
                try
                {
                    xpath = "//Modules//_" + devID + "//" + templateName;
                    xmlNodes = document.SelectNodes(xpath);
                    if (xmlNodes == null)
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }

                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    templ = ModulesDBMaster.FillTemplate1Properties(xmlNodes[i], devID);
                    templates.Add(templ);
                }
                return templates;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The pathToXml argument is not read; the cached or freshly loaded document is passed to
        /// the overload above. Load errors propagate, because this wrapper has no catch.
        /// </summary>
        public static List<Template1> GetTemplates1(string devID, string templateName, string pathToXml)
        {
            XmlDocument xml = ModulesDBMaster.LoadXMLDB();
            return GetTemplates1(devID, templateName, xml);
        }

        /// <summary>
        /// Same as the wrapper above but returns only the first match; load errors propagate.
        /// </summary>
        public static Template1 GetTemplate1(string devID, string templateName, string pathToXml)
        {
            XmlDocument xml = ModulesDBMaster.LoadXMLDB();
            return GetTemplate1(devID, templateName, xml);
        }

        /// <summary>
        /// Returns the first element, in document order, that matches templateName below the
        /// device, mapped to a Template1. Empty input, no match, a bad XPath or a mapping failure
        /// all give null.
        /// </summary>
        public static Template1 GetTemplate1(string devID, string templateName, XmlDocument document)
        {
            XmlNode xmlNode = null;
            Template1 templ = null;
            try
            {
                if (devID == string.Empty || templateName == string.Empty)
                {
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                try
                {
                    string xpath = "//Modules//_" + devID + "//" + templateName;
                    xmlNode = document.SelectSingleNode(xpath);
                    if (xmlNode == null)
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                templ = ModulesDBMaster.FillTemplate1Properties(xmlNode, devID);
                return templ;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Scans the device's eeprom elements in document order and returns the first whose
        /// access_type is "type1" in any letter case. The scan stops with null at the first eeprom
        /// that has no access_type, even when a later one would match. An eeprom with another
        /// access_type is skipped. Unlike the template getters, errors are rethrown, and an empty
        /// ID throws.
        /// </summary>
        public static Type1 GetType1(string devID, XmlDocument document)
        {
            Template1 templ;
            XmlNodeList xmlNodes;
            try
            {
                if (devID == string.Empty)
                {
                    throw new Exception("DeviceID can not be empty!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }

                try
                {
                    // The device element is searched anywhere in the document, not only under
                    // Modules.
                    xmlNodes = document.SelectNodes("//_" + devID + "//eeproms//eeprom");
                }
                catch (Exception)
                {
                    // Replaces the XPath exception with a message naming the stripped device ID.
                    throw new Exception(string.Format("Can no find EEproms in selected deviceID: {0}", devID));
                }
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    // Every eeprom visited is mapped, including ones that are then skipped, so
                    // each costs one FillTemplate1Properties call and one header lookup.
                    templ = ModulesDBMaster.FillTemplate1Properties(xmlNodes[i], devID);
                    Type1 _template = Type1.GetTemplate(templ);
                    if (xmlNodes[i].Attributes.GetNamedItem("access_type") != null)
                    {
                        if (xmlNodes[i].Attributes["access_type"].Value.ToLower() == "type1")
                        {
                            // XML attribute names are case-sensitive, so the data must spell the
                            // attribute exactly "Contol_reg"; any other spelling falls to
                            // string.Empty.
                            if (xmlNodes[i].Attributes.GetNamedItem("Contol_reg") != null)
                            {
                                _template.Contol_reg = xmlNodes[i].Attributes["Contol_reg"].Value;
                            }
                            else
                            {
                                _template.Contol_reg = string.Empty;
                            }
                            if (xmlNodes[i].Attributes.GetNamedItem("Data_reg") != null)
                            {
                                _template.Data_reg = xmlNodes[i].Attributes["Data_reg"].Value;
                            }
                            else
                            {
                                _template.Data_reg = string.Empty;
                            }
                            return _template;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // With eeproms A (no access_type) and B (type1), A is reached first and
                        // the result is null.
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The pathToXml argument is not read; the cached document is passed on and any exception
        /// is rethrown.
        /// </summary>
        public static Type1 GetType1(string devID, string pathToXml)
        {
            try
            {
                XmlDocument document = ModulesDBMaster.LoadXMLDB();
                return GetType1(devID, document);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wrapper with the same behaviour as the GetType1 wrapper, for Type2.
        /// </summary>
        public static Type2 GetType2(string devID, string pathToXml)
        {
            try
            {
                XmlDocument document = ModulesDBMaster.LoadXMLDB();
                return GetType2(devID, document);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same scan as GetType1 but matches "type2" and copies only Contol_reg. An eeprom without
        /// access_type still ends the scan with null.
        /// </summary>
        public static Type2 GetType2(string devID, XmlDocument document)
        {
            Template1 templ;
            XmlNodeList xmlNodes;
            try
            {
                if (devID == string.Empty)
                {
                    throw new Exception("DeviceID can not be empty!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }

                try
                {
                    xmlNodes = document.SelectNodes("//_" + devID + "//eeproms//eeprom");
                }
                catch (Exception)
                {
                    throw new Exception(string.Format("Can no find EEproms in selected deviceID: {0}", devID));
                }
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    templ = ModulesDBMaster.FillTemplate1Properties(xmlNodes[i], devID);
                    Type2 _template = Type2.GetTemplate(templ);
                    if (xmlNodes[i].Attributes.GetNamedItem("access_type") != null)
                    {
                        if (xmlNodes[i].Attributes["access_type"].Value.ToLower() == "type2")
                        {
                            if (xmlNodes[i].Attributes.GetNamedItem("Contol_reg") != null)
                            {
                                _template.Contol_reg = xmlNodes[i].Attributes["Contol_reg"].Value;
                            }
                            else
                            {
                                _template.Contol_reg = string.Empty;
                            }
                            return _template;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wrapper with the same behaviour as the GetType1 wrapper, for Type3.
        /// </summary>
        public static Type3 GetType3(string devID, string pathToXml)
        {
            try
            {
                XmlDocument document = ModulesDBMaster.LoadXMLDB();
                return GetType3(devID, document);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Matches "type3" and copies only Contol_reg. Unlike GetType1 and GetType2, an eeprom
        /// without access_type is skipped and the scan goes on, because there is no else branch.
        /// </summary>
        public static Type3 GetType3(string devID, XmlDocument document)
        {
            Template1 templ;
            XmlNodeList xmlNodes;
            try
            {
                if (devID == string.Empty)
                {
                    throw new Exception("DeviceID can not be empty!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }

                try
                {
                    xmlNodes = document.SelectNodes("//_" + devID + "//eeproms//eeprom");
                }
                catch (Exception)
                {
                    throw new Exception(string.Format("Can no find EEproms in selected deviceID: {0}", devID));
                }
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    templ = ModulesDBMaster.FillTemplate1Properties(xmlNodes[i], devID);
                    Type3 _template = Type3.GetTemplate(templ);
                    if (xmlNodes[i].Attributes.GetNamedItem("access_type") != null)
                    {
                        if (xmlNodes[i].Attributes["access_type"].Value.ToLower() == "type3")
                        {
                            if (xmlNodes[i].Attributes.GetNamedItem("Contol_reg") != null)
                            {
                                _template.Contol_reg = xmlNodes[i].Attributes["Contol_reg"].Value;
                            }
                            else
                            {
                                _template.Contol_reg = string.Empty;
                            }
                            return _template;

                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wrapper with the same behaviour as the GetType1 wrapper, for Type4.
        /// </summary>
        public static Type4 GetType4(string devID, string pathToXml)
        {
            try
            {
                XmlDocument document = ModulesDBMaster.LoadXMLDB();
                return GetType4(devID, document);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Matches "type4". Like GetType3, entries without access_type are skipped and the search
        /// continues.
        /// </summary>
        public static Type4 GetType4(string devID, XmlDocument document)
        {
            Template1 templ;
            XmlNodeList xmlNodes;
            try
            {
                if (devID == string.Empty)
                {
                    // The message differs from the other GetType methods, but it is still thrown
                    // to the caller through the outer rethrow.
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                try
                {
                    xmlNodes = document.SelectNodes("//_" + devID + "//eeproms//eeprom");
                }
                catch (Exception)
                {
                    throw new Exception(string.Format("Can no find EEproms in selected deviceID: {0}", devID));
                }
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    templ = ModulesDBMaster.FillTemplate1Properties(xmlNodes[i], devID);
                    Type4 _template = Type4.GetTemplate(templ);
                    // The combined test checks that access_type exists before reading it, which is
                    // why a missing access_type just moves the scan on.
                    if (xmlNodes[i].Attributes.GetNamedItem("access_type") != null && xmlNodes[i].Attributes["access_type"].Value.ToLower() == "type4")
                    {
                        // The nine attributes copied below are spelled with the exact casing
                        // shown, and a missing one becomes string.Empty.
                        if (xmlNodes[i].Attributes.GetNamedItem("Command") != null)
                        {
                            _template.Command = xmlNodes[i].Attributes["Command"].Value;
                        }
                        else
                        {
                            _template.Command = string.Empty;
                        }
                        if (xmlNodes[i].Attributes.GetNamedItem("Data_Write") != null)
                        {
                            _template.Data_Write = xmlNodes[i].Attributes["Data_Write"].Value;
                        }
                        else
                        {
                            _template.Data_Write = string.Empty;
                        }
                        if (xmlNodes[i].Attributes.GetNamedItem("Status") != null)
                        {
                            _template.Status = xmlNodes[i].Attributes["Status"].Value;
                        }
                        else
                        {
                            _template.Status = string.Empty;
                        }
                        if (xmlNodes[i].Attributes.GetNamedItem("Data_Read") != null)
                        {
                            _template.Data_Read = xmlNodes[i].Attributes["Data_Read"].Value;
                        }
                        else
                        {
                            _template.Data_Read = string.Empty;
                        }
                        if (xmlNodes[i].Attributes.GetNamedItem("Ready") != null)
                        {
                            _template.Ready = xmlNodes[i].Attributes["Ready"].Value;
                        }
                        else
                        {
                            _template.Ready = string.Empty;
                        }
                        if (xmlNodes[i].Attributes.GetNamedItem("data_row") != null)
                        {
                            _template.data_row = xmlNodes[i].Attributes["data_row"].Value;
                        }
                        else
                        {
                            _template.data_row = string.Empty;
                        }
                        if (xmlNodes[i].Attributes.GetNamedItem("eeprom_burn") != null)
                        {
                            _template.eeprom_burn = xmlNodes[i].Attributes["eeprom_burn"].Value;
                        }
                        else
                        {
                            _template.eeprom_burn = string.Empty;
                        }
                        if (xmlNodes[i].Attributes.GetNamedItem("start_address") != null)
                        {
                            _template.start_address = xmlNodes[i].Attributes["start_address"].Value;
                        }
                        else
                        {
                            _template.start_address = string.Empty;
                        }
                        if (xmlNodes[i].Attributes.GetNamedItem("I2C_base_address") != null)
                        {
                            _template.I2C_base_address = xmlNodes[i].Attributes["I2C_base_address"].Value;
                        }
                        else
                        {
                            _template.I2C_base_address = string.Empty;
                        }

                        return _template;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// The pathToXml argument is passed on but not used downstream. For each direct child of
        /// the first Modules element, it collects the first match of templateName and skips
        /// children with none. The result follows document order and has at most one entry per
        /// module.
        /// </summary>
        public static List<Template1> GetAllModulesTemplate1(string templateName, string pathToXml)
        {
            string moduleName;
            try
            {
                if (templateName == string.Empty)
                {
                    throw new Exception("Wrong input parameters! can not be empty string.");
                }


                XmlDocument document = ModulesDBMaster.LoadXMLDB();
                List<Template1> templates = new List<Template1>();
                // With no Modules element, modules[0] is null and the loop condition throws; the
                // catch passes that on.
                XmlNodeList modules = document.SelectNodes("//Modules");

                for (int i = 0; i < modules[0].ChildNodes.Count; i++)
                {
                    // XmlNode.Name is never null. A comment child is named "#comment", which after
                    // dropping one character becomes "comment"; the lookup finds nothing and the
                    // child is skipped.
                    moduleName = modules[0].ChildNodes[i].Name;
                    if (moduleName != null)
                    {
                        // Removing the first character turns "_1A2B" into "1A2B", the form
                        // GetTemplate1 prepends "_" to again.
                        Template1 tempTemplate = ModulesDBMaster.GetTemplate1(moduleName.Remove(0, 1), templateName, pathToXml);
                        if (tempTemplate != null)
                        {
                            templates.Add(tempTemplate);
                        }
                    }

                }

                return templates;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Like GetAllModulesTemplate1, but collects every match per module. Each element of the
        /// returned list is a List&lt;Template1&gt; for one module, boxed as object. Modules whose
        /// lookup returns null or an empty list are left out, so positions do not map to module
        /// order.
        /// </summary>
        public static List<object> GetAllModulesTemplates1(string templateName, string pathToXml)
        {
            string moduleName = null;
            try
            {
                if (templateName == string.Empty)
                {
                    throw new Exception("Wrong input parameters! can not be empty string.");
                }
                List<object> templatesAllModules = new List<object>();
                List<Template1> templates;

                XmlDocument document = ModulesDBMaster.LoadXMLDB();
                XmlNodeList modules = document.SelectNodes("//Modules");

                for (int i = 0; i < modules[0].ChildNodes.Count; i++)
                {
                    moduleName = modules[0].ChildNodes[i].Name;

                    if (moduleName != null)
                    {
                        templates = ModulesDBMaster.GetTemplates1(moduleName.Remove(0, 1), templateName, pathToXml);
                        // Both checks are needed: GetTemplates1 returns null on failure and an
                        // empty list on no match.
                        if (templates != null && templates.Count > 0)
                        {
                            templatesAllModules.Add(templates);
                        }
                    }

                }

                return templatesAllModules;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the given document, not the cache, with no "0x" stripping, and finds the device
        /// anywhere in the document. All four attributes are required: a missing one, a missing
        /// device or a null document gives null. Only an empty devId throws.
        /// </summary>
        public static DevClass GetDeviceHeader(string devId, XmlDocument xd)
        {
            if (devId == string.Empty)
            {
                throw new Exception("ERROR: bad input");
            }
            DevClass dev = new DevClass();
            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//_" + devId);
                dev.Vendor_id = xmlN.Attributes["vendor_id"].Value;
                dev.Dev_name = xmlN.Attributes["dev_name"].Value;
                dev.Htype = xmlN.Attributes["htype"].Value;
                dev.Mspace = xmlN.Attributes["mspace"].Value;
            }
            catch
            {
                return null;
            }
            return dev;
        }

        /// <summary>
        /// DBPath is only checked for existence; the name is read from the cached document. Returns
        /// the name attribute of the first details element at any depth under the device, or null
        /// if either is missing.
        /// </summary>
        public static string GetBoardName(string devId, string DBPath)
        {
            if (devId == string.Empty || !File.Exists(DBPath))
            {
                throw new Exception("ERROR: bad input");
            }
            XmlDocument xd = LoadXMLDB();
            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devId + "//details");
                return xmlN.Attributes["name"].Value;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the first element anywhere whose details child has a boardid child with comments
        /// equal to boardName, and returns that element's vendor_id. boardName is placed inside a
        /// single-quoted XPath literal, so a name containing an apostrophe gives an invalid
        /// expression and string.Empty. No match also gives string.Empty, not null as in
        /// GetBoardName.
        /// </summary>
        public static string GetBoardID(string boardName)
        {
            if (string.IsNullOrEmpty(boardName))
            {
                throw new Exception("ERROR: bad input");
            }
            XmlDocument xd = LoadXMLDB();
            try
            {
                XmlNode xmlN = xd.SelectSingleNode(string.Format("//*[details/boardid[@comments='{0}']]", boardName));
                return xmlN.Attributes["vendor_id"].Value;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the TtkXmlFileName attribute of the first boardid element anywhere whose comments
        /// equal boardName; a missing match, a missing attribute or an apostrophe in the name gives
        /// string.Empty.
        /// </summary>
        public static string GetTtkXmlFileName(string boardName)
        {
            if (string.IsNullOrEmpty(boardName))
            {
                throw new Exception("ERROR: bad input");
            }
            XmlDocument xd = LoadXMLDB();
            try
            {
                XmlNode xmlN = xd.SelectSingleNode(string.Format("//boardid[@comments='{0}']", boardName));
                return xmlN.Attributes["TtkXmlFileName"].Value;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Missing attributes become empty strings. An unknown devId returns null.
        /// </summary>
        public static DevClass GetDeviceHeader(string devId, string DBPath)
        {
            // The file check uses DBPath, but the data still comes from LoadXMLDB's static path.
            if (devId == string.Empty || !File.Exists(DBPath))
            {
                throw new Exception("ERROR: bad input");
            }
            XmlDocument xd = LoadXMLDB();
            XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devId);
            if (xmlN == null)
            {
                return null;
            }
            // Uses the tolerant shared helper, so unlike the XmlDocument overload a device missing
            // some attributes still yields a header.
            DevClass dev = GetDeviceHeaderCommonProperties(xmlN);
            return dev;
        }

        /// <summary>
        /// Checks every ID before loading anything, so one empty ID throws with no lookups done.
        /// IDs are used as given, without "0x" stripping. Unknown IDs are skipped silently, so the
        /// result can be shorter than the input and its positions need not match. A null array
        /// throws a NullReferenceException.
        /// </summary>
        public static List<DevClass> GetDevicesHeaders(string[] devIds, string DBPath)
        {
            if (!File.Exists(DBPath))
            {
                throw new Exception("ERROR: The given path is not a path for a file");
            }

            foreach (string devId in devIds)
            {
                if (devId == string.Empty)
                {
                    throw new Exception("ERROR: Bad devIds input");
                }
            }

            XmlDocument xd = LoadXMLDB();
            List<DevClass> dev = new List<DevClass>();

            foreach (string devId in devIds)
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devId);
                if (xmlN != null)
                {
                    // Device_id is not filled in this overload, unlike the List<string> overload.
                    DevClass device = GetDeviceHeaderCommonProperties(xmlN);
                    dev.Add(device);
                }
            }
            return dev;
        }

        /// <summary>
        /// Same validation and skipping as the array overload. Each found header also carries the
        /// input's DeviceID, Bus, Device and Function, copied from the request rather than read
        /// from the XML.
        /// </summary>
        public static List<DevClass1> GetDevicesHeaders(List<DeviceSectionTemplate> devIds, string DBPath)
        {
            if (!File.Exists(DBPath))
            {
                throw new Exception("ERROR: The given path is not a path for a file");
            }

            for (int i = 0; i < devIds.Count; i++)
            {
                if (devIds[i].DeviceID == string.Empty)
                {
                    throw new Exception("ERROR: Bad devIds input");
                }
            }

            XmlDocument xd = LoadXMLDB();
            List<DevClass1> dev = new List<DevClass1>();

            for (int i = 0; i < devIds.Count; i++)
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devIds[i].DeviceID);
                if (xmlN != null)
                {
                    DevClass1 device = GetDeviceHeaderCommonProperties(xmlN);
                    device.Device_id = devIds[i].DeviceID;
                    device.Bus = devIds[i].Bus;
                    device.Device = devIds[i].Device;
                    device.Function = devIds[i].Function;
                    dev.Add(device);
                }
            }
            return dev;
        }

        /// <summary>
        /// Same as the array overload, except that each returned header also has Device_id set to
        /// the ID that found it.
        /// </summary>
        public static List<DevClass> GetDevicesHeaders(List<string> devIds, string DBPath)
        {
            if (!File.Exists(DBPath))
            {
                throw new Exception("ERROR: The given path is not a path for a file");
            }

            foreach (string devId in devIds)
            {
                if (devId == string.Empty)
                {
                    throw new Exception("ERROR: Bad devIds input");
                }
            }

            XmlDocument xd = LoadXMLDB();
            List<DevClass> dev = new List<DevClass>();

            foreach (string devId in devIds)
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devId);
                if (xmlN != null)
                {
                    DevClass device = GetDeviceHeaderCommonProperties(xmlN);
                    device.Device_id = devId;
                    dev.Add(device);
                }
            }
            return dev;
        }

        /// <summary>
        /// Reads the six header attributes of a device element, turning each missing one into
        /// string.Empty, so it never fails on absent attributes. A null node or null Attributes
        /// still throws.
        /// </summary>
        private static DevClass1 GetDeviceHeaderCommonProperties(XmlNode xmlN)
        {
            DevClass1 dev = new DevClass1();
            if (xmlN.Attributes.GetNamedItem("vendor_id") != null)
            {
                dev.Vendor_id = xmlN.Attributes["vendor_id"].Value;
            }
            else
            {
                dev.Vendor_id = string.Empty;
            }
            if (xmlN.Attributes.GetNamedItem("dev_name") != null)
            {
                dev.Dev_name = xmlN.Attributes["dev_name"].Value;
            }
            else
            {
                dev.Dev_name = string.Empty;
            }
            if (xmlN.Attributes.GetNamedItem("htype") != null)
            {
                dev.Htype = xmlN.Attributes["htype"].Value;
            }
            else
            {
                dev.Htype = string.Empty;
            }
            if (xmlN.Attributes.GetNamedItem("mspace") != null)
            {
                dev.Mspace = xmlN.Attributes["mspace"].Value;
            }
            else
            {
                dev.Mspace = string.Empty;
            }

            if (xmlN.Attributes.GetNamedItem("device_relative_location") != null)
            {
                dev.Device_relative_location = xmlN.Attributes["device_relative_location"].Value;
            }
            else
            {
                dev.Device_relative_location = string.Empty;
            }
            if (xmlN.Attributes.GetNamedItem("total_devices_on_card") != null)
            {
                dev.Total_devices_on_card = xmlN.Attributes["total_devices_on_card"].Value;
            }
            else
            {
                dev.Total_devices_on_card = string.Empty;
            }


            return dev;
        }

        /// <summary>
        /// Returns the raw htype of the device under Modules, or string.Empty when the device or
        /// attribute is missing. Empty input or a missing DBPath file throws before any lookup.
        /// </summary>
        public static string GetHardwareType(string devId, string DBPath)
        {
            if (devId == string.Empty || !File.Exists(DBPath))
            {
                throw new Exception("ERROR: bad input");
            }
            XmlDocument xd = LoadXMLDB();
            string htype = string.Empty;
            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devId);
                htype = xmlN.Attributes["htype"].Value;
            }
            catch
            {
                htype = string.Empty;
            }
            return htype;
        }

        /// <summary>
        /// Returns htype only when vendor_id equals vendorId exactly, case and any "0x" prefix
        /// included. A mismatch, a missing device or a missing attribute gives string.Empty.
        /// </summary>
        public static string GetHardwareType(string devId, string vendorId, string DBPath)
        {
            if (devId == string.Empty || vendorId == string.Empty || !File.Exists(DBPath))
            {
                throw new Exception("ERROR: bad input");
            }
            XmlDocument xd = LoadXMLDB();
            string htype = string.Empty;
            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devId);
                if (vendorId == xmlN.Attributes["vendor_id"].Value)
                {
                    htype = xmlN.Attributes["htype"].Value;
                }
            }
            catch
            {
                htype = string.Empty;
            }
            return htype;
        }

        /// <summary>
        /// Returns dev_name of the device under Modules in the given document; a missing device or
        /// attribute gives string.Empty and only an empty devId throws.
        /// </summary>
        public static string GetModuleName(string devId, XmlDocument xd)
        {
            if (devId == string.Empty)
            {
                throw new Exception("ERROR: bad input");
            }
            string moduleName = string.Empty;

            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devId);

                if (xmlN.Attributes.GetNamedItem("dev_name") != null)
                {
                    moduleName = xmlN.Attributes["dev_name"].Value;
                }
                else
                {
                    return string.Empty;
                }

            }
            catch
            {
                moduleName = string.Empty;
            }
            return moduleName;
        }

        /// <summary>
        /// DBPath is neither read nor checked here; the cached document is passed to the overload
        /// above.
        /// </summary>
        public static string GetModuleName(string devId, string DBPath)
        {
            XmlDocument xd = LoadXMLDB();
            return GetModuleName(devId, xd);
        }

        /// <summary>
        /// Returns dev_name only when vendor_id equals vendorId exactly. A mismatch, a missing
        /// device or a missing attribute gives string.Empty.
        /// </summary>
        public static string GetModuleName(string devId, string vendorId, XmlDocument xd)
        {
            if (devId == string.Empty || vendorId == string.Empty)
            {
                throw new Exception("ERROR: bad input");
            }
            string moduleName = string.Empty;

            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + devId);

                if (vendorId == xmlN.Attributes["vendor_id"].Value)
                {
                    moduleName = xmlN.Attributes["dev_name"].Value;
                }

            }
            catch
            {
                moduleName = string.Empty;
            }
            return moduleName;
        }

        /// <summary>
        /// DBPath is neither read nor checked; the cached document is used.
        /// </summary>
        public static string GetModuleName(string devId, string vendorId, string DBPath)
        {
            XmlDocument xd = LoadXMLDB();
            return GetModuleName(devId, vendorId, xd);
        }

        /// <summary>
        /// DBPath is not read. For each child of the root Modules element, takes the first hw_rev
        /// element at any depth and records the child's ID with its mask. Children without an
        /// hw_rev, or whose hw_rev has no mask, are left out. If the document element is not named
        /// Modules, the indexer gives null and the foreach throws outside any try.
        /// </summary>
        public static List<Masks> GetDevsMasks(string DBPath)
        {
            XmlDocument xd = LoadXMLDB();
            List<Masks> allmasks = new List<Masks>();
            Masks msk;
            foreach (XmlNode xmln in xd["Modules"].ChildNodes)
            {

                msk = new Masks();

                try
                {
                    // SelectSingleNode returns null when there is no hw_rev, and the next
                    // attribute access throws into the catch, which skips the child.
                    XmlNode maskNode = xmln.SelectSingleNode(".//hw_rev");
                    // Drops the first character of the element name: "_1A2B" gives "1A2B".
                    msk.DevId = xmln.Name.Substring(1);
                    if (maskNode.Attributes.GetNamedItem("mask") != null)
                    {
                        msk.Mask = maskNode.Attributes["mask"].Value;
                    }
                    else
                    {
                        continue;
                    }
                }
                catch
                {
                    continue;
                }
                allmasks.Add(msk);
            }
            return allmasks;
        }

        /// <summary>
        /// DBPath is not read. Finds the device anywhere in the document and returns its mspace
        /// attribute. "t" or "T" becomes "target" and "h" or "H" becomes "host"; any other value,
        /// "ht" for example, is returned unchanged. A missing device or attribute gives
        /// string.Empty.
        /// </summary>
        public static string GetDeviceMemSpace(string devID, string DBPath)
        {
            if (devID == string.Empty)
            {
                throw new Exception("DevID can not be empty: function 'GetDeviceMemSpaceLocation'");
            }

            XmlDocument xd = LoadXMLDB();
            string memSpace = string.Empty;
            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//_" + devID);
                if (xmlN.Attributes.GetNamedItem("mspace") != null)
                {
                    memSpace = xmlN.Attributes["mspace"].Value;
                }
                else
                {
                    memSpace = string.Empty;
                }
            }
            catch
            {
                memSpace = string.Empty;
            }

            // memSpace is never null here, because every path assigns at least string.Empty, so
            // ToLower cannot throw.
            if (memSpace.ToLower() == "t")
            {
                return "target";
            }
            else if (memSpace.ToLower() == "h")
            {
                return "host";
            }
            return memSpace;
        }

        /// <summary>
        /// Same lookup as GetDeviceMemSpace but returns the raw mspace value with no mapping, so
        /// "h" stays "h".
        /// </summary>
        public static string GetDeviceMemSpaceLocation(string devID, string DBPath)
        {
            if (devID == string.Empty)
            {
                throw new Exception("DevID can not be empty: function 'GetDeviceMemSpaceLocation'");
            }
            XmlDocument xd = LoadXMLDB();
            string memSpace = string.Empty;
            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//_" + devID);
                if (xmlN.Attributes.GetNamedItem("mspace") != null)
                {
                    memSpace = xmlN.Attributes["mspace"].Value;
                }
                else
                {
                    memSpace = string.Empty;
                }
            }
            catch
            {
                memSpace = string.Empty;
            }
            return memSpace;
        }

        /// <summary>
        /// Returns the module's dev_name attribute. It returns string.Empty on any lookup failure.
        /// </summary>
        public static string GetDeviceName(string devID, string DBPath)
        {
            if (devID == string.Empty)
            {
                throw new Exception("DevID can not be empty: function 'GetDeviceName'");
            }
            XmlDocument xd = LoadXMLDB();
            string deviceName = string.Empty;
            try
            {
                // The device is searched anywhere in the document, not only under Modules as in
                // GetModuleName.
                XmlNode xmlN = xd.SelectSingleNode("//_" + devID);
                deviceName = xmlN.Attributes["dev_name"].Value;
            }
            catch
            {
                deviceName = string.Empty;
            }
            return deviceName;
        }

        /// <summary>
        /// The first argument is appended to "//Modules//_", so it can name a nested element:
        /// "1A2B//details" selects the first details element below device 1A2B. Returns that
        /// element's attribute, or string.Empty on no match, a missing attribute or a bad XPath. No
        /// "0x" stripping is done.
        /// </summary>
        public static string GetPropertyValue(string xmlPathToElementFromDeviceID, string propertyName, XmlDocument xd)
        {
            if (xmlPathToElementFromDeviceID == string.Empty || propertyName == string.Empty)
            {
                throw new Exception("ERROR: bad input");
            }
            string propertyValue = string.Empty;
            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//Modules//_" + xmlPathToElementFromDeviceID);

                if (xmlN.Attributes.GetNamedItem(propertyName) != null)
                {
                    propertyValue = xmlN.Attributes[propertyName].Value;
                }
                else
                {
                    propertyValue = string.Empty;
                }


            }
            catch
            {
                propertyValue = string.Empty;
            }
            return propertyValue;
        }

        /// <summary>
        /// DBPath is not read; the cached document is used.
        /// </summary>
        public static string GetPropertyValue(string xmlPathToElementFromDeviceID, string propertyName, string DBPath)
        {
            XmlDocument document = LoadXMLDB();
            return GetPropertyValue(xmlPathToElementFromDeviceID, propertyName, document);
        }

        /// <summary>
        /// Same as the overload above, using the cached document.
        /// </summary>
        public static string GetPropertyValue(string xmlPathToElementFromDeviceID, string propertyName)
        {
            XmlDocument document = LoadXMLDB();
            return ModulesDBMaster.GetPropertyValue(xmlPathToElementFromDeviceID, propertyName, document);
        }

        #region IsSectionExist overload function

        /// <summary>
        /// Returns every element matching "//Modules//_" plus the argument, in document order. The
        /// database is loaded before the input check, so a missing file throws even for empty
        /// input. A bad XPath is rethrown.
        /// </summary>
        public static XmlNodeList GetNodeList(string xmlPathToElementFromDeviceID)
        {

            XmlDocument document = LoadXMLDB();

            if (xmlPathToElementFromDeviceID == string.Empty)
            {
                throw new Exception("ERROR: bad input");
            }
            try
            {
                XmlNodeList nodesList = document.SelectNodes("//Modules//_" + xmlPathToElementFromDeviceID);
                return nodesList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True if any matched node has propertyName equal to propertyValue, compared case
        /// sensitively. A matched node without that attribute does not match.
        /// </summary>
        public static bool IsSectionExists(string xmlPathToElementFromDeviceID, string propertyValue, string propertyName)
        {
            try
            {
                // Errors from GetNodeList are rethrown, so an empty path throws here instead of
                // returning false.
                XmlNodeList nodes = ModulesDBMaster.GetNodeList(xmlPathToElementFromDeviceID);

                foreach (XmlNode node in nodes)
                {
                    if (node.Attributes.GetNamedItem(propertyName) != null && node.Attributes[propertyName].Value.Equals(propertyValue))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// DBPath is not read. Finds the device anywhere in the document, then reads every child of
        /// details/indirect_mem, each found as the first direct child element of that name. Each
        /// child must carry all nine required attributes. A missing one, a missing device or
        /// section, or a comment child makes the whole call throw one generic exception, so no
        /// partial list is returned.
        /// </summary>
        public static List<IndirectMem> GetIndirectMem(string devID, string DBPath)
        {
            if (devID == string.Empty)
            {
                throw new Exception("DevID can not be empty: function 'GetIndirectMem'");
            }
            XmlDocument xd = LoadXMLDB();
            List<IndirectMem> im = new List<IndirectMem>();
            try
            {
                XmlNode xmlN = xd.SelectSingleNode("//_" + devID);


                IndirectMem indirectMem;

                // xmlN["details"] and ["indirect_mem"] return null when the element is absent, and
                // the foreach then throws into the outer catch.
                foreach (XmlNode mem in xmlN["details"]["indirect_mem"].ChildNodes)
                {
                    indirectMem = new IndirectMem();
                    indirectMem.comments = mem.Attributes["comments"].Value;
                    indirectMem.access_type = mem.Attributes["access_type"].Value;
                    indirectMem.access_device_id = mem.Attributes["access_device_id"].Value;
                    indirectMem.access_vendor_id = mem.Attributes["access_vendor_id"].Value;
                    indirectMem.bar = mem.Attributes["bar"].Value;
                    indirectMem.offset = mem.Attributes["offset"].Value;
                    indirectMem.size = mem.Attributes["size"].Value;
                    indirectMem.Mask = mem.Attributes["mask"].Value;
                    indirectMem.Shift = mem.Attributes["shift"].Value;
                    // The attribute indexer gives null for a missing attribute, and reading Value
                    // throws; the local catch turns that into string.Empty, so only these two
                    // attributes are optional.
                    try
                    {
                        indirectMem.optional_access_device_id = mem.Attributes["optional_access_device_id"].Value;
                    }
                    catch (Exception)
                    {
                        indirectMem.optional_access_device_id = string.Empty;
                    }
                    try
                    {
                        indirectMem.optional_access_vendor_id = mem.Attributes["optional_access_vendor_id"].Value;

                    }
                    catch (Exception)
                    {
                        indirectMem.optional_access_vendor_id = string.Empty;
                    }

                    im.Add(indirectMem);

                }

            }
            catch
            {
                throw new Exception("ERROR: Could not find the device id specified or other error has occurred");
            }
            return im;
        }

        #region GetModulesList

        /// <summary>
        /// DBPath is not read. Lists the children of the root Modules element whose mspace is "h"
        /// or "ht" in any letter case. Children without mspace throw on the comparison and are
        /// skipped. Each row holds the ID and whichever of the four attributes are present; absent
        /// ones keep the row's initial values.
        /// </summary>
        public static List<DevIDandVendId> GetHostDevicesHeader(string DBPath)
        {
            DevIDandVendId row;
            XmlDocument xd = LoadXMLDB();
            List<DevIDandVendId> devidAndVendorId = new List<DevIDandVendId>();
            foreach (XmlNode c in xd["Modules"].ChildNodes)
            {
                try
                {
                    if (c.Attributes["mspace"].Value.ToLower() == "h" || c.Attributes["mspace"].Value.ToLower() == "ht")
                    {
                        row = new DevIDandVendId();
                        // Unlike other methods that always drop the first character, the name is
                        // trimmed only if it really starts with an underscore.
                        if (c.Name.StartsWith("_"))
                        {
                            row.DevID = c.Name.Remove(0, 1);
                        }
                        else
                        {
                            row.DevID = c.Name;
                        }
                        try
                        {
                            if (c.Attributes.GetNamedItem("vendor_id") != null)
                            {
                                row.VendID = c.Attributes["vendor_id"].Value;
                            }
                            if (c.Attributes.GetNamedItem("dev_name") != null)
                            {
                                row.DevName = c.Attributes["dev_name"].Value;
                            }
                            if (c.Attributes.GetNamedItem("htype") != null)
                            {
                                row.Htype = c.Attributes["htype"].Value;
                            }
                            if (c.Attributes.GetNamedItem("mspace") != null)
                            {
                                row.Mspace = c.Attributes["mspace"].Value;
                            }
                        }
                        catch
                        {
                            row.VendID = string.Empty;
                        }
                        devidAndVendorId.Add(row);
                    }
                }
                catch
                {
                    continue;
                }

            }
            return devidAndVendorId;
        }

        /// <summary>
        /// Only the attribute side is lowercased, so htype must be given in lowercase: "board" can
        /// match "Board" in the XML, but passing "Board" matches nothing. Children without htype
        /// are skipped.
        /// </summary>
        public static List<string> GetDevIdByType(string htype)
        {
            XmlDocument xd = LoadXMLDB();
            List<string> devIdList = new List<string>();
            string devId;
            foreach (XmlNode c in xd["Modules"].ChildNodes)
            {
                try
                {
                    if (c.Attributes["htype"].Value.ToLower() == htype)
                    {
                        if (c.Name.StartsWith("_"))
                        {
                            devId = c.Name.Remove(0, 1);
                        }
                        else
                        {
                            devId = c.Name;
                        }
                        devIdList.Add(devId);
                    }
                }
                catch
                {
                    continue;
                }

            }
            return devIdList;
        }

        /// <summary>
        /// Same as GetDevIdByType with the type fixed to "cpu", in any letter case in the XML.
        /// </summary>
        public static List<string> GetCPUHtypeDevId()
        {
            XmlDocument xd = LoadXMLDB();
            List<string> devIdList = new List<string>();
            string devId;
            foreach (XmlNode c in xd["Modules"].ChildNodes)
            {
                try
                {
                    if (c.Attributes["htype"].Value.ToLower() == "cpu")
                    {
                        if (c.Name.StartsWith("_"))
                        {
                            devId = c.Name.Remove(0, 1);
                        }
                        else
                        {
                            devId = c.Name;
                        }
                        devIdList.Add(devId);
                    }
                }
                catch
                {
                    continue;
                }

            }
            return devIdList;
        }

        #endregion

        /// <summary>
        /// Finds the details element of the device whose cpuid equals cpuid exactly, after "0x" is
        /// stripped from both arguments. Returns its direct link_to children. Returns null if no
        /// details element matches; one without a cpuid attribute does not match.
        /// </summary>
        public static List<LinkTo> GetLinkTo(string devID, string cpuid)
        {
            XmlNodeList xmlNodes = null;
            List<LinkTo> templates = null;
            try
            {
                if (String.IsNullOrEmpty(devID) || string.IsNullOrEmpty(cpuid))
                {
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                if (cpuid.Trim().ToLower().StartsWith("0x"))
                {
                    cpuid = cpuid.Trim().Remove(0, 2);
                }
                // The returned document is not kept; this call surfaces a load failure early,
                // which the outer catch then turns into null, and GetNodeList reuses the cache.
                ModulesDBMaster.LoadXMLDB();
                templates = new List<LinkTo>();
                // Builds "//Modules//_" + devID + "//details", so every details element at any
                // depth under the device is considered.
                XmlNodeList details = ModulesDBMaster.GetNodeList(devID + "//details");
                XmlNode detailsNode = null;
                foreach (XmlNode node in details)
                {
                    if (node.Attributes.GetNamedItem("cpuid") != null && node.Attributes["cpuid"].Value.Equals(cpuid))
                    {
                        detailsNode = node;
                        break;
                    }
                }
                if (detailsNode == null)
                {
                    return null;
                }
                try
                {
                    // The relative path "link_to" selects only direct children of the chosen
                    // details element; an element named link_to nested deeper is not included.
                    xmlNodes = detailsNode.SelectNodes("link_to");
                }
                catch (Exception)
                {
                    return null;
                }
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    LinkTo ltDevice = new LinkTo();
                    if (xmlNodes[i].Attributes.GetNamedItem("dev_id") != null)
                    {
                        // dev_id is returned as written, without "0x" stripping.
                        ltDevice.DevId = xmlNodes[i].Attributes["dev_id"].Value;
                    }
                    else
                    {
                        ltDevice.DevId = string.Empty;
                    }
                    templates.Add(ltDevice);
                }
                return templates;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the cpuid overload, collects every link_to element at any depth under the device,
        /// found anywhere in the document, regardless of which details element holds it. Failures
        /// give null; no links give an empty list.
        /// </summary>
        public static List<LinkTo> GetLinkTo(string devID)
        {
            XmlNodeList xmlNodes = null;
            List<LinkTo> templates = null;
            try
            {
                if (String.IsNullOrEmpty(devID))
                {
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                templates = new List<LinkTo>();
                try
                {
                    xmlNodes = xml.SelectNodes("//_" + devID + "//link_to");
                }
                catch (Exception)
                {
                    return null;
                }
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    LinkTo ltDevice = new LinkTo();
                    if (xmlNodes[i].Attributes.GetNamedItem("dev_id") != null)
                    {
                        ltDevice.DevId = xmlNodes[i].Attributes["dev_id"].Value;
                    }
                    else
                    {
                        ltDevice.DevId = string.Empty;
                    }
                    templates.Add(ltDevice);
                }
                return templates;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region GetFlowType

        /// <summary>
        /// Returns one PltCfgXmlFlowArgs per flowtype element at any depth under the device, in
        /// document order. Empty or null input, a load failure or a bad XPath gives null; a device
        /// with no flowtype elements gives an empty list.
        /// </summary>
        public static List<PltCfgXmlFlowArgs> GetFlowTypes(string devID)
        {
            XmlNodeList xmlNodes = null;
            try
            {
                if (devID == string.Empty)
                {
                    throw new Exception("Wrong input parameters!");
                }
                if (devID.Trim().ToLower().StartsWith("0x"))
                {
                    devID = devID.Trim().Remove(0, 2);
                }
                XmlDocument xml = ModulesDBMaster.LoadXMLDB();
                try
                {
                    // The device element is searched anywhere in the document, not only under
                    // Modules.
                    xmlNodes = xml.SelectNodes("//_" + devID + "//flowtype");
                }
                catch (Exception)
                {
                    return null;
                }
                List<PltCfgXmlFlowArgs> _flowType = new List<PltCfgXmlFlowArgs>();
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    // A flowtype lacking an attribute gives string.Empty for it.
                    string pcfType = string.Empty;
                    string args = string.Empty;
                    if (xmlNodes[i].Attributes.GetNamedItem("read_plt_cfg_flow_type") != null)
                    {
                        pcfType = xmlNodes[i].Attributes["read_plt_cfg_flow_type"].Value;
                    }
                    if (xmlNodes[i].Attributes.GetNamedItem("args") != null)
                    {
                        args = xmlNodes[i].Attributes["args"].Value;
                    }
                    PltCfgXmlFlowArgs _flowArg = new PltCfgXmlFlowArgs(pcfType, args);
                    _flowType.Add(_flowArg);
                }
                return _flowType;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// The devID argument is not read. Copies each LinkTo's DevId into an array of the same
        /// length and order; a null list gives null, and a null entry throws a
        /// NullReferenceException to the caller.
        /// </summary>
        public static string[] GetLinkToDevIDList(string devID, List<LinkTo> linkToList)
        {
            try
            {
                string[] devIDList = null;
                if (linkToList == null)
                {
                    return null;
                }
                devIDList = new string[linkToList.Count];
                for (int i = 0; i < linkToList.Count; i++)
                {
                    devIDList[i] = linkToList[i].DevId;
                }
                return devIDList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
