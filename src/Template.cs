/*
 * Holds string-valued device access settings. Template1 carries the shared access, offset, mask,
 * message and spare fields. Its subclasses each add a few fields of their own, and each has a
 * static GetTemplate that builds a new instance from any Template1. GetTemplate copies a fixed set
 * of base properties one by one, sets the subclass fields to empty strings, and leaves every other
 * field at its default. PltCfgXmlFlowArgs pairs a flow type with an argument and can gather the
 * distinct pairs for a list of LinkTo device ids through ModulesDBMaster. The remaining classes
 * only hold values.
 */
using System;
using System.Collections.Generic;

namespace Intel.SSR.Common.Templates
{
    /// <summary>
    /// Base record in which every setting is a string. No property checks or converts its value, so
    /// a setter stores whatever it is given, null included. Clone keeps every field. The
    /// subclasses' GetTemplate methods keep only the subset they list, so pick the one whose
    /// behaviour you need.
    /// </summary>
    public class Template1 : ICloneable
    {
        /// <summary>
        /// Backing fields for the public properties below. Except _comments, each starts as null,
        /// because the constructor does not touch them.
        /// </summary>
        private string _device_relative_location;
        private string _total_devices_on_card;
        private string _comments;
        private string _channel_number;
        private string _access_type;
        private string _access_device_id;
        private string _access_vendor_id;
        private string _optional_access_device_id;
        private string _optional_access_vendor_id;
        /// <summary>
        /// _bar, _offset, _size, _mask and _shift are copied by every GetTemplate in this file,
        /// along with the access and spare fields around them.
        /// </summary>
        private string _bar;
        private string _offset;
        private string _size;
        private string _mask;
        private string _shift;
        private string _devid;
        private string _memSpace;
        private string _deviceAddressWrite;
        private string _writeBuffer;
        private string _writeBuffers;
        private string _memArrange;
        private string _readDataType;
        /// <summary>
        /// The eight spare fields are kept and copied like the named ones; nothing in this file
        /// reads their contents.
        /// </summary>
        private string _spare1;
        private string _logicCondition;
        private string _equalto;
        private string _passmessage;
        private string _failmessage;
        private string _translations;
        private string _spare2;
        private string _spare3;
        private string _spare4;
        private string _spare5;
        private string _spare6;
        private string _spare7;
        private string _spare8;
        private string _indexStart;
        private string _extrabytes;
        /// <summary>
        /// The _sub_ fields form a second access set next to _access_type, _bar and _offset; they
        /// are stored and copied independently, and nothing here links the two sets.
        /// </summary>
        private string _sub_access_type;
        private string _sub_access_device_id;
        private string _sub_access_vendor_id;
        private string _sub_bar;
        private string _sub_offset;
        /// <summary>
        /// Every GetTemplate here copies _cpu_number, unlike the three fields that follow it.
        /// </summary>
        private string _cpu_number;
        /// <summary>
        /// _fru_field_number, _pss_field_number and _device_index are not copied by any GetTemplate
        /// in this file, so a converted template has them as null.
        /// </summary>
        private string _fru_field_number;
        private string _pss_field_number;
        private string _device_index;


        /// <summary>
        /// _on_target through _blt_field are also skipped by every GetTemplate; only Clone carries
        /// them over to a new object.
        /// </summary>
        private string _on_target;
        private string _device;
        private string _function;
        private string _bus;
        private string _speed;
        private string _tcl_scan_script;
        private string _tcl_args;
        private string _arguments;
        private string _blt_field;
        // Variables used for Python Scripts and version changes
        public string python_arguments { get; set; }
        /// <summary>
        /// SignBit, python_script and python_arguments are auto-properties that no GetTemplate here
        /// copies.
        /// </summary>
        public string SignBit { get; set; }
        public string python_script { get; set; }
        public string python_version { get; set; }
        /// <summary>
        /// Only MemTemplate.GetTemplate copies file_path and python_version; every other conversion
        /// leaves both null.
        /// </summary>
        public string file_path { get; set; }
        /// <summary>
        /// Subclass constructors run this one first, so any new subclass object also starts with
        /// empty comments and python_arguments.
        /// </summary>
        public Template1()
        {
            // Reading comments on a fresh object gives an empty string instead of null.
            // GetTemplate later overwrites it with the source's value, which can be null.
            _comments = string.Empty;

            // python_arguments is the only Python-related property given a starting value;
            // python_script, python_version, SignBit and file_path start null.
            python_arguments = string.Empty;
        }


        /// <summary>
        /// Like every property in this class, this one is a plain pass-through to its backing field
        /// with no validation or conversion.
        /// </summary>
        public string device_relative_location
        {
            get
            { return this._device_relative_location; }
            set
            { this._device_relative_location = value; }
        }

        public string total_devices_on_card
        {
            get
            { return this._total_devices_on_card; }
            set
            { this._total_devices_on_card = value; }
        }

        /// <summary>
        /// Besides python_arguments, this is the only property that is non-null on a new object.
        /// </summary>
        public string comments
        {
            get
            { return this._comments; }
            set
            { this._comments = value; }
        }

        public string channel_number
        {
            get
            { return this._channel_number; }
            set
            { this._channel_number = value; }
        }
        public string access_type
        {
            get
            { return this._access_type; }
            set
            { this._access_type = value; }
        }
        public string access_device_id
        {
            get
            { return this._access_device_id; }
            set
            { this._access_device_id = value; }
        }
        public string access_vendor_id
        {
            get
            { return this._access_vendor_id; }
            set
            { this._access_vendor_id = value; }
        }
        public string optional_access_device_id
        {
            get
            { return this._optional_access_device_id; }
            set
            { this._optional_access_device_id = value; }
        }
        public string optional_access_vendor_id
        {
            get
            { return this._optional_access_vendor_id; }
            set
            { this._optional_access_vendor_id = value; }
        }
        /// <summary>
        /// bar, offset, size, mask and shift are separate strings; nothing here combines them or
        /// checks that one fits another.
        /// </summary>
        public string bar
        {
            get
            { return this._bar; }
            set
            { this._bar = value; }
        }
        public string offset
        {
            get
            { return this._offset; }
            set
            { this._offset = value; }
        }
        public string size
        {
            get
            { return this._size; }
            set
            { this._size = value; }
        }
        public string mask
        {
            get
            { return this._mask; }
            set
            { this._mask = value; }
        }
        public string shift
        {
            get
            { return this._shift; }
            set
            { this._shift = value; }
        }
        public string devid
        {
            get
            { return this._devid; }
            set
            { this._devid = value; }
        }
        public string memSpace
        {
            get
            { return this._memSpace; }
            set
            { this._memSpace = value; }
        }
        public string deviceAddressWrite
        {
            get
            { return this._deviceAddressWrite; }
            set
            { this._deviceAddressWrite = value; }
        }
        public string writeBuffer
        {
            get
            { return this._writeBuffer; }
            set
            { this._writeBuffer = value; }
        }
        public string writeBuffers
        {
            get
            { return this._writeBuffers; }
            set
            { this._writeBuffers = value; }
        }
        public string memArrange
        {
            get
            { return this._memArrange; }
            set
            { this._memArrange = value; }
        }
        public string readDataType
        {
            get
            { return this._readDataType; }
            set
            { this._readDataType = value; }
        }
        /// <summary>
        /// spare1 to spare8 are copied by every GetTemplate in the same order as the named fields.
        /// </summary>
        public string spare1
        {
            get
            { return this._spare1; }
            set
            { this._spare1 = value; }
        }
        public string logicCondition
        {
            get
            { return this._logicCondition; }
            set
            { this._logicCondition = value; }
        }
        public string equalto
        {
            get
            { return this._equalto; }
            set
            { this._equalto = value; }
        }
        public string passmessage
        {
            get
            { return this._passmessage; }
            set
            { this._passmessage = value; }
        }
        public string failmessage
        {
            get
            { return this._failmessage; }
            set
            { this._failmessage = value; }
        }
        public string translations
        {
            get
            { return this._translations; }
            set
            { this._translations = value; }
        }
        public string spare2
        {
            get
            { return this._spare2; }
            set
            { this._spare2 = value; }
        }
        public string spare3
        {
            get
            { return this._spare3; }
            set
            { this._spare3 = value; }
        }
        public string spare4
        {
            get
            { return this._spare4; }
            set
            { this._spare4 = value; }
        }
        public string spare5
        {
            get
            { return this._spare5; }
            set
            { this._spare5 = value; }
        }
        public string spare6
        {
            get
            { return this._spare6; }
            set
            { this._spare6 = value; }
        }
        public string spare7
        {
            get
            { return this._spare7; }
            set
            { this._spare7 = value; }
        }
        public string spare8
        {
            get
            { return this._spare8; }
            set
            { this._spare8 = value; }
        }
        public string indexStart
        {
            get
            { return this._indexStart; }
            set
            { this._indexStart = value; }
        }
        public string extrabytes
        {
            get
            { return this._extrabytes; }
            set
            { this._extrabytes = value; }
        }

        /// <summary>
        /// The sub_ properties have no defaults and no link to their non-sub counterparts; setting
        /// one leaves the other untouched.
        /// </summary>
        public string sub_access_type
        {
            get
            { return this._sub_access_type; }
            set
            { this._sub_access_type = value; }
        }
        public string sub_access_device_id
        {
            get
            { return this._sub_access_device_id; }
            set
            { this._sub_access_device_id = value; }
        }
        public string sub_access_vendor_id
        {
            get
            { return this._sub_access_vendor_id; }
            set
            { this._sub_access_vendor_id = value; }
        }
        public string sub_bar
        {
            get
            { return this._sub_bar; }
            set
            { this._sub_bar = value; }
        }
        public string sub_offset
        {
            get
            { return this._sub_offset; }
            set
            { this._sub_offset = value; }
        }

        /// <summary>
        /// cpu_number is part of the copied set, while the next three properties are not.
        /// </summary>
        public string cpu_number
        {
            get
            { return this._cpu_number; }
            set
            { this._cpu_number = value; }
        }

        public string fru_field_number
        {
            get
            { return this._fru_field_number; }
            set
            { this._fru_field_number = value; }
        }

        public string pss_field_number
        {
            get
            { return this._pss_field_number; }
            set
            { this._pss_field_number = value; }
        }

        public string device_index
        {
            get
            { return this._device_index; }
            set
            { this._device_index = value; }
        }

        /// <summary>
        /// From here down to blt_field, no GetTemplate in this file carries these values into a
        /// converted template.
        /// </summary>
        public string on_target
        {
            get
            { return this._on_target; }
            set
            { this._on_target = value; }
        }
        public string device
        {
            get
            { return this._device; }
            set
            { this._device = value; }
        }
        public string function
        {
            get
            { return this._function; }
            set
            { this._function = value; }
        }
        public string bus
        {
            get
            { return this._bus; }
            set
            { this._bus = value; }
        }
        public string speed
        {
            get
            { return this._speed; }
            set
            { this._speed = value; }
        }
        public string tcl_scan_script
        {
            get
            { return this._tcl_scan_script; }
            set
            { this._tcl_scan_script = value; }
        }
        public string tcl_args
        {
            get
            { return this._tcl_args; }
            set
            { this._tcl_args = value; }
        }

        public string arguments
        {
            get
            { return this._arguments; }
            set
            { this._arguments = value; }
        }

        public string blt_field
        {
            get { return this._blt_field; }
            set { this._blt_field = value; }
        }
        /// <summary>
        /// MemberwiseClone creates an object of the runtime type, so cloning a MemTemplate returns
        /// a MemTemplate with Type and SlotId too. Every field is a string, and strings are
        /// immutable, so setting a property on the copy never changes the original. The result is
        /// typed as object and must be cast back by the caller.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
    #region PSSFlowGenerator
    /// <summary>
    /// Plain container of public int fields with no methods. Each field starts at 0 until a caller
    /// assigns it, so 0 cannot be told apart from unset. The fields come in _low and _high pairs
    /// with the same stems, and nothing here checks that a pair agrees.
    /// </summary>
    public class FUSE_PROC_FIELDS_BITS
    {
        /// <summary>
        /// Describes the source bit for the y location among the 32bit
        /// </summary>
        public int y_die_location_bit_low;
        /// <summary>
        /// Describes the source bit for the x location among the 32bit
        /// </summary>
        public int x_die_location_bit_low;
        /// <summary>
        /// Describes the source bit for the wafer number among the 32bit
        /// </summary>
        public int visual_waifer_number_bit_low;
        /// <summary>
        /// Describes the source bit for the engineering serial number among the 32bit
        /// </summary>
        public int sequential_eng_number_bit_low;
        /// <summary>
        /// Describes the source bit for the lot serial number among the 32bit
        /// </summary>
        public int sequential_lot_sn_bit_low;
        /// <summary>
        /// Describes the source bit for the WW among the 32bit
        /// </summary>
        public int ww_id_low;
        /// <summary>
        /// Describes the source bit for the year among the 32bit
        /// </summary>
        public int year_id_low;
        /// <summary>
        /// Describes the source bit for the fab among the 32bit
        /// </summary>
        public int fab_id_low;


        /// <summary>
        /// Describes the source bit for the y location among the 64bit
        /// </summary>
        public int y_die_location_bit_high;
        /// <summary>
        /// Describes the source bit for the x location among the 64bit
        /// </summary>
        public int x_die_location_bit_high;
        /// <summary>
        /// Describes the source bit for the wafer number among the 64bit
        /// </summary>
        public int visual_waifer_number_bit_high;
        /// <summary>
        /// Describes the source bit for the engineering serial number among the 64bit
        /// </summary>
        public int sequential_eng_number_bit_high;
        /// <summary>
        /// Describes the source bit for the lot serial number among the 64bit
        /// </summary>
        public int sequential_lot_sn_bit_high;
        /// <summary>
        /// Describes the source bit for the WW among the 64bit
        /// </summary>
        public int ww_id_high;
        /// <summary>
        /// Describes the source bit for the year among the 64bit
        /// </summary>
        public int year_id_high;
        /// <summary>
        /// Describes the source bit for the fab among the 64bit
        /// </summary>
        public int fab_id_high;
    }
    // Jumpers Template class
    public class JumpersTemplate : Template1
    {
        /// <summary>
        /// GetTemplate sets both fields to empty strings, while a plain new JumpersTemplate leaves
        /// them null.
        /// </summary>
        private string _active_bits;
        private string _ref_des;
        /// <summary>
        /// Bits that are active in the jumper
        /// </summary>
        public string ActiveBits
        {
            get
            { return this._active_bits; }
            set
            { this._active_bits = value; }
        }
        /// <summary>
        /// Target reference designator
        /// </summary>
        public string refDes
        {
            get
            { return this._ref_des; }
            set
            { this._ref_des = value; }
        }
        /// <summary>
        /// Builds a new JumpersTemplate from any Template1 and leaves obj unchanged. A null obj
        /// throws NullReferenceException at the first read. Properties not listed, such as bus,
        /// tcl_args, python_script and file_path, stay at their defaults. If obj is already a
        /// JumpersTemplate, its ActiveBits and refDes are reset to empty, not copied.
        /// </summary>
        public static JumpersTemplate GetTemplate(Template1 obj)
        {
            // Runs the Template1 constructor, so comments and python_arguments start empty before
            // copying; comments is then replaced below.
            JumpersTemplate jmp_template = new JumpersTemplate();
            jmp_template.device_relative_location = obj.device_relative_location;
            jmp_template.total_devices_on_card = obj.total_devices_on_card;
            // The reference is copied as it is, so a null comments in obj gives null here despite
            // the constructor's empty default.
            jmp_template.comments = obj.comments;
            jmp_template.channel_number = obj.channel_number;
            jmp_template.cpu_number = obj.cpu_number;
            // The sub_ group is copied before the main access group; both are independent
            // assignments, so their order does not matter.
            jmp_template.sub_access_device_id = obj.sub_access_device_id;
            jmp_template.sub_access_type = obj.sub_access_type;
            jmp_template.sub_access_vendor_id = obj.sub_access_vendor_id;
            jmp_template.sub_bar = obj.sub_bar;
            jmp_template.sub_offset = obj.sub_offset;
            jmp_template.access_type = obj.access_type;
            jmp_template.access_device_id = obj.access_device_id;
            jmp_template.access_vendor_id = obj.access_vendor_id;
            jmp_template.optional_access_device_id = obj.optional_access_device_id;
            jmp_template.optional_access_vendor_id = obj.optional_access_vendor_id;
            jmp_template.bar = obj.bar;
            jmp_template.offset = obj.offset;
            jmp_template.size = obj.size;
            jmp_template.mask = obj.mask;
            jmp_template.shift = obj.shift;
            jmp_template.devid = obj.devid;
            jmp_template.memSpace = obj.memSpace;
            // translations, passmessage, failmessage and equalto are copied as strings, with no
            // lookup or formatting.
            jmp_template.translations = obj.translations;
            jmp_template.passmessage = obj.passmessage;
            jmp_template.failmessage = obj.failmessage;
            jmp_template.equalto = obj.equalto;
            jmp_template.indexStart = obj.indexStart;
            jmp_template.extrabytes = obj.extrabytes;
            jmp_template.deviceAddressWrite = obj.deviceAddressWrite;
            jmp_template.writeBuffers = obj.writeBuffers;
            jmp_template.memArrange = obj.memArrange;
            jmp_template.writeBuffer = obj.writeBuffer;
            jmp_template.readDataType = obj.readDataType;
            jmp_template.logicCondition = obj.logicCondition;
            // spare1 to spare8 are copied one by one. A new base field needs its own line here and
            // in every other GetTemplate.
            jmp_template.spare1 = obj.spare1;
            jmp_template.spare2 = obj.spare2;
            jmp_template.spare3 = obj.spare3;
            jmp_template.spare4 = obj.spare4;
            jmp_template.spare5 = obj.spare5;
            jmp_template.spare6 = obj.spare6;
            jmp_template.spare7 = obj.spare7;
            jmp_template.spare8 = obj.spare8;


            // Writes the backing fields directly, which inside the class has the same effect as
            // using the setters.
            jmp_template._active_bits = string.Empty;
            jmp_template._ref_des = string.Empty;

            return jmp_template;
        }
    }
    /// <summary>
    /// LinkTo class to hold the LinkTo element device ids
    /// </summary>
    public class LinkTo
    {
        /// <summary>
        /// PltCfgXmlFlowArgs.GetArgs passes this value as it is to ModulesDBMaster.GetFlowTypes;
        /// nothing here checks it for null or empty.
        /// </summary>
        private string devId;
        public string DevId
        {
            get
            {
                return devId;
            }
            set
            {
                devId = value;
            }
        }
    }
    /// <summary>
    /// Immutable pair of a flow type and its argument: both are set once in the constructor, and
    /// the setters are private.
    /// </summary>
    public class PltCfgXmlFlowArgs
    {
        /// <summary>
        /// Stores both strings without checks, so null or empty values are kept.
        /// </summary>
        public PltCfgXmlFlowArgs(string flowType, string argument)
        {
            FlowType = flowType;
            FlowArgument = argument;
        }
        public string FlowType
        {
            get;
            private set;
        }
        public string FlowArgument
        {
            get;
            private set;
        }
        /// <summary>
        /// Turns each key/value pair into a PltCfgXmlFlowArgs, keeping input order and duplicates.
        /// For example, passing ("a","1") twice returns two equal entries. With no arguments,
        /// params supplies an empty array and the result is an empty list. An explicit null array
        /// throws NullReferenceException when Length is read.
        /// </summary>
        public static List<PltCfgXmlFlowArgs> GetArgs(params KeyValuePair<string, string>[] typesArguments)
        {
            try
            {
                List<PltCfgXmlFlowArgs> args = new List<PltCfgXmlFlowArgs>();
                for (int i = 0; i < typesArguments.Length; i++)
                {
                    // The Key becomes FlowType and the Value becomes FlowArgument.
                    args.Add(new PltCfgXmlFlowArgs(typesArguments[i].Key, typesArguments[i].Value));
                }
                return args;
            }
            catch (Exception ex)
            {
                // Any exception goes on to the caller; this method handles nothing itself.
                throw ex;
            }
        }
        /// <summary>
        /// Asks ModulesDBMaster.GetFlowTypes for the flow args of each LinkTo's DevId and returns
        /// the distinct (type, argument) pairs in the order first seen. For example, if A yields
        /// (t1,x),(t2,y) and B yields (t1,x),(t1,z), the result is (t1,x),(t2,y),(t1,z). An empty
        /// list gives an empty result, and a null list throws at the foreach. The result has the
        /// shape the other GetArgs overload accepts.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetArgs(List<LinkTo> linkToList)
        {
            try
            {
                List<KeyValuePair<string, string>> retList = new List<KeyValuePair<string, string>>();
                foreach (LinkTo linkTo in linkToList)
                {
                    // The lookup runs once for each LinkTo, even when two entries share a DevId;
                    // the duplicate check below keeps repeats out of the result.
                    List<PltCfgXmlFlowArgs> xmlFlowArgs = ModulesDBMaster.GetFlowTypes(linkTo.DevId);
                    // A null result from the lookup is skipped, so that device adds nothing.
                    if (xmlFlowArgs != null)
                    {
                        foreach (PltCfgXmlFlowArgs xmlArg in xmlFlowArgs)
                        {
                            // Linear scan over the pairs collected so far, so the total cost grows
                            // with the number of pairs times the number already kept.
                            bool ifExist = false;
                            foreach (KeyValuePair<string, string> kvp in retList)
                            {
                                // A pair is a duplicate only if both type and argument match under
                                // string.Equals, which is ordinal and case-sensitive, so (t1,x)
                                // and (t1,X) are both kept.
                                if (kvp.Key.Equals(xmlArg.FlowType) && kvp.Value.Equals(xmlArg.FlowArgument))
                                {
                                    ifExist = true;
                                    break;
                                }
                            }
                            // Only the first occurrence is appended, which fixes the output order
                            // to first appearance across all devices.
                            if (!ifExist)
                            {
                                KeyValuePair<string, string> flowAttribute = new KeyValuePair<string, string>(xmlArg.FlowType, xmlArg.FlowArgument);
                                retList.Add(flowAttribute);
                            }
                        }
                    }
                }
                return retList;
            }
            catch (Exception ex)
            {
                // Exceptions from GetFlowTypes or from the loop reach the caller, and no partial
                // list is returned.
                throw ex;
            }
        }
    }
    #endregion
    /// <summary>
    /// Adds Const_a, Const_b, voltages_names and voltages_values to Template1; nothing here parses
    /// or checks these strings.
    /// </summary>
    public class VolatagesTemplate : Template1
    {
        private string _const_a;
        public string Const_a
        {
            get
            { return this._const_a; }
            set
            { this._const_a = value; }
        }
        private string _const_b;
        public string Const_b
        {
            get
            { return this._const_b; }
            set
            { this._const_b = value; }
        }
        private string _voltages_names;
        public string voltages_names
        {
            get
            { return this._voltages_names; }
            set
            { this._voltages_names = value; }
        }

        private string _voltages_values;
        public string voltages_values
        {
            get
            { return this._voltages_values; }
            set
            { this._voltages_values = value; }
        }
        /// <summary>
        /// Copies the same base set as JumpersTemplate.GetTemplate. The four extra fields then
        /// start empty, even if obj was a VolatagesTemplate that had them set. A null obj throws at
        /// the first read.
        /// </summary>
        public static VolatagesTemplate GetTemplate(Template1 obj)
        {
            VolatagesTemplate vltg_template = new VolatagesTemplate();
            vltg_template.device_relative_location = obj.device_relative_location;
            vltg_template.total_devices_on_card = obj.total_devices_on_card;
            // As in the other conversions, a null comments in obj overrides the constructor's
            // empty default.
            vltg_template.comments = obj.comments;
            vltg_template.channel_number = obj.channel_number;
            vltg_template.cpu_number = obj.cpu_number;
            vltg_template.sub_access_device_id = obj.sub_access_device_id;
            vltg_template.sub_access_type = obj.sub_access_type;
            vltg_template.sub_access_vendor_id = obj.sub_access_vendor_id;
            vltg_template.sub_bar = obj.sub_bar;
            vltg_template.sub_offset = obj.sub_offset;
            vltg_template.access_type = obj.access_type;
            vltg_template.access_device_id = obj.access_device_id;
            vltg_template.access_vendor_id = obj.access_vendor_id;
            vltg_template.optional_access_device_id = obj.optional_access_device_id;
            vltg_template.optional_access_vendor_id = obj.optional_access_vendor_id;
            vltg_template.bar = obj.bar;
            vltg_template.offset = obj.offset;
            vltg_template.size = obj.size;
            vltg_template.mask = obj.mask;
            vltg_template.shift = obj.shift;
            vltg_template.devid = obj.devid;
            vltg_template.memSpace = obj.memSpace;
            vltg_template.translations = obj.translations;
            vltg_template.passmessage = obj.passmessage;
            vltg_template.failmessage = obj.failmessage;
            vltg_template.equalto = obj.equalto;
            vltg_template.indexStart = obj.indexStart;
            vltg_template.extrabytes = obj.extrabytes;
            vltg_template.deviceAddressWrite = obj.deviceAddressWrite;
            vltg_template.writeBuffers = obj.writeBuffers;
            vltg_template.memArrange = obj.memArrange;
            vltg_template.writeBuffer = obj.writeBuffer;
            vltg_template.readDataType = obj.readDataType;
            vltg_template.logicCondition = obj.logicCondition;
            vltg_template.spare1 = obj.spare1;
            vltg_template.spare2 = obj.spare2;
            vltg_template.spare3 = obj.spare3;
            vltg_template.spare4 = obj.spare4;
            vltg_template.spare5 = obj.spare5;
            vltg_template.spare6 = obj.spare6;
            vltg_template.spare7 = obj.spare7;
            vltg_template.spare8 = obj.spare8;

            // Writes the backing fields directly, so a converted template reads empty strings
            // instead of null for these four values.
            vltg_template._const_a = string.Empty;
            vltg_template._const_b = string.Empty;
            vltg_template._voltages_names = string.Empty;
            vltg_template._voltages_values = string.Empty;

            return vltg_template;
        }
    }

    //for Memory template for PSS
    public class MemTemplate : Template1
    {
        private string _type;
        public string Type
        {
            get
            { return this._type; }
            set
            { this._type = value; }
        }

        private string _slot_id;
        public string SlotId
        {
            get
            { return this._slot_id; }
            set
            { this._slot_id = value; }
        }

        /// <summary>
        /// Copies the same base set as the other GetTemplate methods and, unlike them, also
        /// file_path and python_version. python_script and SignBit are still not copied.
        /// python_arguments stays at the constructor's empty string, whatever obj held.
        /// </summary>
        public static MemTemplate GetTemplate(Template1 obj)
        {
            MemTemplate mem_template = new MemTemplate();
            mem_template.device_relative_location = obj.device_relative_location;
            mem_template.total_devices_on_card = obj.total_devices_on_card;
            mem_template.comments = obj.comments;
            mem_template.channel_number = obj.channel_number;
            mem_template.cpu_number = obj.cpu_number;
            mem_template.sub_access_device_id = obj.sub_access_device_id;
            mem_template.sub_access_type = obj.sub_access_type;
            mem_template.sub_access_vendor_id = obj.sub_access_vendor_id;
            mem_template.sub_bar = obj.sub_bar;
            mem_template.sub_offset = obj.sub_offset;
            mem_template.access_type = obj.access_type;
            mem_template.access_device_id = obj.access_device_id;
            mem_template.access_vendor_id = obj.access_vendor_id;
            mem_template.optional_access_device_id = obj.optional_access_device_id;
            mem_template.optional_access_vendor_id = obj.optional_access_vendor_id;
            mem_template.bar = obj.bar;
            mem_template.offset = obj.offset;
            mem_template.size = obj.size;
            mem_template.mask = obj.mask;
            mem_template.shift = obj.shift;
            mem_template.devid = obj.devid;
            mem_template.memSpace = obj.memSpace;
            mem_template.translations = obj.translations;
            mem_template.passmessage = obj.passmessage;
            mem_template.failmessage = obj.failmessage;
            mem_template.equalto = obj.equalto;
            mem_template.indexStart = obj.indexStart;
            mem_template.extrabytes = obj.extrabytes;
            mem_template.deviceAddressWrite = obj.deviceAddressWrite;
            mem_template.writeBuffers = obj.writeBuffers;
            mem_template.memArrange = obj.memArrange;
            mem_template.writeBuffer = obj.writeBuffer;
            mem_template.readDataType = obj.readDataType;
            mem_template.logicCondition = obj.logicCondition;
            mem_template.spare1 = obj.spare1;
            mem_template.spare2 = obj.spare2;
            mem_template.spare3 = obj.spare3;
            mem_template.spare4 = obj.spare4;
            mem_template.spare5 = obj.spare5;
            mem_template.spare6 = obj.spare6;
            mem_template.spare7 = obj.spare7;
            mem_template.spare8 = obj.spare8;

            // Type and SlotId are reset even when obj is a MemTemplate, so a round trip through
            // this method loses them.
            mem_template._type = string.Empty;
            mem_template._slot_id = string.Empty;
            // These assignments touch different fields from the two above, so their order does not
            // matter.
            mem_template.file_path = obj.file_path;
            mem_template.python_version = obj.python_version;


            return mem_template;
        }
    }

    //for Manual IndirectMem
    public class IndirectMem : Template1
    {
        private string comments;

        private string access_type;

        private string access_device_id;

        private string access_vendor_id;

        private string bar;
        private string offset;
        private string size;

        private string mask;
        /// <summary>
        /// Mask and Shift read and write this class's private mask and shift fields, not the
        /// inherited mask and shift properties. Setting Mask leaves the inherited mask unchanged,
        /// and the reverse also holds.
        /// </summary>
        public string Mask
        {
            get
            { return this.mask; }
            set
            { this.mask = value; }
        }

        private string shift;
        public string Shift
        {
            get
            { return this.shift; }
            set
            { this.shift = value; }
        }
    }

    // DevClass class
    public class DevClass
    {
        private string vendor_id;
        private string dev_name;
        private string htype;
        private string mspace;
        private string device_id;
        private string device_relative_location;
        private string total_devices_on_card;

        /// <summary>
        /// Vendor Id
        /// </summary>
        public string Vendor_id
        {
            get { return vendor_id; }
            set { vendor_id = value; }
        }

        /// <summary>
        /// Device Id
        /// </summary>
        public string Device_id
        {
            get { return device_id; }
            set { device_id = value; }
        }

        /// <summary>
        /// Device Name
        /// </summary>
        public string Dev_name
        {
            get { return dev_name; }
            set { dev_name = value; }
        }

        /// <summary>
        /// Htype
        /// </summary>
        public string Htype
        {
            get { return htype; }
            set { htype = value; }
        }
        /// <summary>
        /// Mspace
        /// </summary>
        public string Mspace
        {
            get { return mspace; }
            set { mspace = value; }
        }
        /// <summary>
        /// Device's postion in the card
        /// </summary>
        public string Device_relative_location
        {
            get { return device_relative_location; }
            set { device_relative_location = value; }
        }

        /// <summary>
        /// Total # of devices of this type on card
        /// </summary>
        public string Total_devices_on_card
        {
            get { return total_devices_on_card; }
            set { total_devices_on_card = value; }
        }
    }

    #region TMC
    /// <summary>
    /// Extends DevClass with Bus, Device and Function strings, so it can be used wherever a
    /// DevClass is expected.
    /// </summary>
    public class DevClass1 : DevClass
    {
        private string bus;
        private string device;
        private string function;

        public string Bus
        {
            get { return bus; }
            set { bus = value; }
        }

        public string Device
        {
            get { return device; }
            set { device = value; }
        }

        public string Function
        {
            get { return function; }
            set { function = value; }
        }
    }

    /// <summary>
    /// A device ID with the bus, device and function values that the caller gives for it.
    /// </summary>
    public class DeviceSectionTemplate
    {
        /// <summary>
        /// All four fields start null, and nothing checks that they are set together.
        /// </summary>
        private string deviceID;
        private string bus;
        private string device;
        private string function;

        public string DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }

        public string Bus
        {
            get { return bus; }
            set { bus = value; }
        }

        public string Device
        {
            get { return device; }
            set { device = value; }
        }

        public string Function
        {
            get { return function; }
            set { function = value; }
        }
    }

    /// <summary>
    /// Holds fields similar to DevClass under different property names and without the location
    /// fields. The two types are unrelated by inheritance, so neither can be passed where the other
    /// is expected.
    /// </summary>
    public class DevIDandVendId
    {
        private string devID;
        private string vendID;
        private string devName;
        private string mspace;
        private string htype;


        /// <summary>
        /// Device's ID
        /// </summary>        
        public string DevID
        {
            get { return devID; }
            set { devID = value; }
        }

        /// <summary>
        /// Vendor's ID
        /// </summary>        
        public string VendID
        {
            get { return vendID; }
            set { vendID = value; }
        }

        /// <summary>
        /// Device Name
        /// </summary>        
        public string DevName
        {
            get { return devName; }
            set { devName = value; }
        }

        /// <summary>
        /// Mspace
        /// </summary>        
        public string Mspace
        {
            get { return mspace; }
            set { mspace = value; }
        }

        /// <summary>
        /// Htype
        /// </summary>        
        public string Htype
        {
            get { return htype; }
            set { htype = value; }
        }
    }
    #endregion

    /// <summary>
    /// Pairs a mask string with a device id string; both start null, and nothing here ties the mask
    /// to Template1.mask.
    /// </summary>
    public class Masks
    {
        private string mask;
        private string devId;

        public string Mask
        {
            get { return mask; }
            set { mask = value; }
        }

        public string DevId
        {
            get { return devId; }
            set { devId = value; }
        }
    }

    /// <summary>
    /// Adds Contol_reg and Data_reg to Template1; GetTemplate sets both to empty strings.
    /// </summary>
    public class Type1 : Template1
    {

        private string _contol_reg;
        public string Contol_reg
        {
            get
            { return this._contol_reg; }
            set
            { this._contol_reg = value; }
        }

        private string _data_reg;
        public string Data_reg
        {
            get
            { return this._data_reg; }
            set
            { this._data_reg = value; }
        }

        /// <summary>
        /// Same base copy as the other GetTemplate methods. If obj is a Type1, its register values
        /// are not carried over.
        /// </summary>
        public static Type1 GetTemplate(Template1 obj)
        {
            Type1 type1_val = new Type1();
            type1_val.device_relative_location = obj.device_relative_location;
            type1_val.total_devices_on_card = obj.total_devices_on_card;
            type1_val.comments = obj.comments;
            type1_val.channel_number = obj.channel_number;
            type1_val.cpu_number = obj.cpu_number;
            type1_val.sub_access_device_id = obj.sub_access_device_id;
            type1_val.sub_access_type = obj.sub_access_type;
            type1_val.sub_access_vendor_id = obj.sub_access_vendor_id;
            type1_val.sub_bar = obj.sub_bar;
            type1_val.sub_offset = obj.sub_offset;
            type1_val.access_type = obj.access_type;
            type1_val.access_device_id = obj.access_device_id;
            type1_val.access_vendor_id = obj.access_vendor_id;
            type1_val.optional_access_device_id = obj.optional_access_device_id;
            type1_val.optional_access_vendor_id = obj.optional_access_vendor_id;
            type1_val.bar = obj.bar;
            type1_val.offset = obj.offset;
            type1_val.size = obj.size;
            type1_val.mask = obj.mask;
            type1_val.shift = obj.shift;
            type1_val.devid = obj.devid;
            type1_val.memSpace = obj.memSpace;
            type1_val.translations = obj.translations;
            type1_val.passmessage = obj.passmessage;
            type1_val.failmessage = obj.failmessage;
            type1_val.equalto = obj.equalto;
            type1_val.indexStart = obj.indexStart;
            type1_val.extrabytes = obj.extrabytes;
            type1_val.deviceAddressWrite = obj.deviceAddressWrite;
            type1_val.writeBuffers = obj.writeBuffers;
            type1_val.memArrange = obj.memArrange;
            type1_val.writeBuffer = obj.writeBuffer;
            type1_val.readDataType = obj.readDataType;
            type1_val.logicCondition = obj.logicCondition;
            type1_val.spare1 = obj.spare1;
            type1_val.spare2 = obj.spare2;
            type1_val.spare3 = obj.spare3;
            type1_val.spare4 = obj.spare4;
            type1_val.spare5 = obj.spare5;
            type1_val.spare6 = obj.spare6;
            type1_val.spare7 = obj.spare7;
            type1_val.spare8 = obj.spare8;

            // Unlike the other conversions, this one resets the extra fields through their
            // setters; since those only store the value, the effect is the same.
            type1_val.Contol_reg = string.Empty;
            type1_val.Data_reg = string.Empty;
            return type1_val;
        }
    } // End of class Type1

    /// <summary>
    /// Same as Type1 but with only Contol_reg. Type2 and Type3 have identical members yet are
    /// separate classes, so an object of one is not an instance of the other.
    /// </summary>
    public class Type2 : Template1
    {

        private string _Contol_reg;
        public string Contol_reg
        {
            get
            { return this._Contol_reg; }
            set
            { this._Contol_reg = value; }
        }

        /// <summary>
        /// Copies the shared base set, then clears Contol_reg. A null obj throws at the first read.
        /// </summary>
        public static Type2 GetTemplate(Template1 obj)
        {
            Type2 type2_val = new Type2();
            type2_val.device_relative_location = obj.device_relative_location;
            type2_val.total_devices_on_card = obj.total_devices_on_card;
            type2_val.comments = obj.comments;
            type2_val.channel_number = obj.channel_number;
            type2_val.cpu_number = obj.cpu_number;
            type2_val.sub_access_device_id = obj.sub_access_device_id;
            type2_val.sub_access_type = obj.sub_access_type;
            type2_val.sub_access_vendor_id = obj.sub_access_vendor_id;
            type2_val.sub_bar = obj.sub_bar;
            type2_val.sub_offset = obj.sub_offset;
            type2_val.access_type = obj.access_type;
            type2_val.access_device_id = obj.access_device_id;
            type2_val.access_vendor_id = obj.access_vendor_id;
            type2_val.optional_access_device_id = obj.optional_access_device_id;
            type2_val.optional_access_vendor_id = obj.optional_access_vendor_id;
            type2_val.bar = obj.bar;
            type2_val.offset = obj.offset;
            type2_val.size = obj.size;
            type2_val.mask = obj.mask;
            type2_val.shift = obj.shift;
            type2_val.devid = obj.devid;
            type2_val.memSpace = obj.memSpace;
            type2_val.translations = obj.translations;
            type2_val.passmessage = obj.passmessage;
            type2_val.failmessage = obj.failmessage;
            type2_val.equalto = obj.equalto;
            type2_val.indexStart = obj.indexStart;
            type2_val.extrabytes = obj.extrabytes;
            type2_val.deviceAddressWrite = obj.deviceAddressWrite;
            type2_val.writeBuffers = obj.writeBuffers;
            type2_val.memArrange = obj.memArrange;
            type2_val.writeBuffer = obj.writeBuffer;
            type2_val.readDataType = obj.readDataType;
            type2_val.logicCondition = obj.logicCondition;
            type2_val.spare1 = obj.spare1;
            type2_val.spare2 = obj.spare2;
            type2_val.spare3 = obj.spare3;
            type2_val.spare4 = obj.spare4;
            type2_val.spare5 = obj.spare5;
            type2_val.spare6 = obj.spare6;
            type2_val.spare7 = obj.spare7;
            type2_val.spare8 = obj.spare8;

            type2_val.Contol_reg = string.Empty;

            return type2_val;
        }
    } // End of class Type2

    /// <summary>
    /// Has the same single Contol_reg member as Type2, with its own GetTemplate.
    /// </summary>
    public class Type3 : Template1
    {

        private string _Contol_reg;
        public string Contol_reg
        {
            get
            { return this._Contol_reg; }
            set
            { this._Contol_reg = value; }
        }

        /// <summary>
        /// Copies the same base set as Type2.GetTemplate, line for line, then clears Contol_reg.
        /// </summary>
        public static Type3 GetTemplate(Template1 obj)
        {
            Type3 type3_val = new Type3();
            type3_val.device_relative_location = obj.device_relative_location;
            type3_val.total_devices_on_card = obj.total_devices_on_card;
            type3_val.comments = obj.comments;
            type3_val.channel_number = obj.channel_number;
            type3_val.cpu_number = obj.cpu_number;
            type3_val.sub_access_device_id = obj.sub_access_device_id;
            type3_val.sub_access_type = obj.sub_access_type;
            type3_val.sub_access_vendor_id = obj.sub_access_vendor_id;
            type3_val.sub_bar = obj.sub_bar;
            type3_val.sub_offset = obj.sub_offset;
            type3_val.access_type = obj.access_type;
            type3_val.access_device_id = obj.access_device_id;
            type3_val.access_vendor_id = obj.access_vendor_id;
            type3_val.optional_access_device_id = obj.optional_access_device_id;
            type3_val.optional_access_vendor_id = obj.optional_access_vendor_id;
            type3_val.bar = obj.bar;
            type3_val.offset = obj.offset;
            type3_val.size = obj.size;
            type3_val.mask = obj.mask;
            type3_val.shift = obj.shift;
            type3_val.devid = obj.devid;
            type3_val.memSpace = obj.memSpace;
            type3_val.translations = obj.translations;
            type3_val.passmessage = obj.passmessage;
            type3_val.failmessage = obj.failmessage;
            type3_val.equalto = obj.equalto;
            type3_val.indexStart = obj.indexStart;
            type3_val.extrabytes = obj.extrabytes;
            type3_val.deviceAddressWrite = obj.deviceAddressWrite;
            type3_val.writeBuffers = obj.writeBuffers;
            type3_val.memArrange = obj.memArrange;
            type3_val.writeBuffer = obj.writeBuffer;
            type3_val.readDataType = obj.readDataType;
            type3_val.logicCondition = obj.logicCondition;
            type3_val.spare1 = obj.spare1;
            type3_val.spare2 = obj.spare2;
            type3_val.spare3 = obj.spare3;
            type3_val.spare4 = obj.spare4;
            type3_val.spare5 = obj.spare5;
            type3_val.spare6 = obj.spare6;
            type3_val.spare7 = obj.spare7;
            type3_val.spare8 = obj.spare8;

            type3_val.Contol_reg = string.Empty;

            return type3_val;
        }
    } // End of class Type3

    /// <summary>
    /// Adds nine strings to Template1, including Command, Status and I2C_base_address. GetTemplate
    /// sets each of them to an empty string.
    /// </summary>
    public class Type4 : Template1
    {

        private string _Command;
        public string Command
        {
            get
            { return this._Command; }
            set
            { this._Command = value; }
        }

        private string _Data_Write;
        public string Data_Write
        {
            get
            { return this._Data_Write; }
            set
            { this._Data_Write = value; }
        }

        private string _Status;
        public string Status
        {
            get
            { return this._Status; }
            set
            { this._Status = value; }
        }

        private string _Data_Read;
        public string Data_Read
        {
            get
            { return this._Data_Read; }
            set
            { this._Data_Read = value; }
        }

        private string _Ready;
        public string Ready
        {
            get
            { return this._Ready; }
            set
            { this._Ready = value; }
        }

        private string _data_row;
        public string data_row
        {
            get
            { return this._data_row; }
            set
            { this._data_row = value; }
        }

        private string _eeprom_burn;
        public string eeprom_burn
        {
            get
            { return this._eeprom_burn; }
            set
            { this._eeprom_burn = value; }
        }

        private string _start_address;
        public string start_address
        {
            get
            { return this._start_address; }
            set
            { this._start_address = value; }
        }

        private string _I2C_base_address;
        public string I2C_base_address
        {
            get
            { return this._I2C_base_address; }
            set
            { this._I2C_base_address = value; }
        }

        /// <summary>
        /// Copies the shared base set. If obj is already a Type4, its nine extra values are not
        /// carried over but reset.
        /// </summary>
        public static Type4 GetTemplate(Template1 obj)
        {
            Type4 type4_val = new Type4();
            type4_val.device_relative_location = obj.device_relative_location;
            type4_val.total_devices_on_card = obj.total_devices_on_card;
            type4_val.comments = obj.comments;
            type4_val.channel_number = obj.channel_number;
            type4_val.cpu_number = obj.cpu_number;
            type4_val.sub_access_device_id = obj.sub_access_device_id;
            type4_val.sub_access_type = obj.sub_access_type;
            type4_val.sub_access_vendor_id = obj.sub_access_vendor_id;
            type4_val.sub_bar = obj.sub_bar;
            type4_val.sub_offset = obj.sub_offset;
            type4_val.access_type = obj.access_type;
            type4_val.access_device_id = obj.access_device_id;
            type4_val.access_vendor_id = obj.access_vendor_id;
            type4_val.optional_access_device_id = obj.optional_access_device_id;
            type4_val.optional_access_vendor_id = obj.optional_access_vendor_id;
            type4_val.bar = obj.bar;
            type4_val.offset = obj.offset;
            type4_val.size = obj.size;
            type4_val.mask = obj.mask;
            type4_val.shift = obj.shift;
            type4_val.devid = obj.devid;
            type4_val.memSpace = obj.memSpace;
            type4_val.translations = obj.translations;
            type4_val.passmessage = obj.passmessage;
            type4_val.failmessage = obj.failmessage;
            type4_val.equalto = obj.equalto;
            type4_val.indexStart = obj.indexStart;
            type4_val.extrabytes = obj.extrabytes;
            type4_val.deviceAddressWrite = obj.deviceAddressWrite;
            type4_val.writeBuffers = obj.writeBuffers;
            type4_val.memArrange = obj.memArrange;
            type4_val.writeBuffer = obj.writeBuffer;
            type4_val.readDataType = obj.readDataType;
            type4_val.logicCondition = obj.logicCondition;
            type4_val.spare1 = obj.spare1;
            type4_val.spare2 = obj.spare2;
            type4_val.spare3 = obj.spare3;
            type4_val.spare4 = obj.spare4;
            type4_val.spare5 = obj.spare5;
            type4_val.spare6 = obj.spare6;
            type4_val.spare7 = obj.spare7;
            type4_val.spare8 = obj.spare8;

            // Each of the nine extra backing fields is cleared here; a field added to Type4 needs
            // its own line or it will stay null after conversion.
            type4_val._Command = string.Empty;
            type4_val._Data_Read = string.Empty;
            type4_val._data_row = string.Empty;
            type4_val._Data_Write = string.Empty;
            type4_val._eeprom_burn = string.Empty;
            type4_val._I2C_base_address = string.Empty;
            type4_val._Ready = string.Empty;
            type4_val._start_address = string.Empty;
            type4_val._Status = string.Empty;

            return type4_val;
        }
    } // End of class Type4
}
