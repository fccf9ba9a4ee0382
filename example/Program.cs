using System;
using System.Collections.Generic;
using Intel.SSR.Common.Templates;

namespace ModulesDB.Example
{
    /// <summary>
    /// Prints a device's header, its memory sources and the board IDs of a modules database.
    /// Arguments: a device ID, and optionally the path of the database, which is otherwise
    /// ModulsDB.xml in the current directory.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: <device ID> [path to ModulsDB.xml]");
                return 2;
            }
            string devID = args[0];
            if (args.Length > 1)
            {
                ModulesDBMaster.PathToXmlDB = args[1];
            }
            if (!ModulesDBMaster.IsDeviceExist(devID))
            {
                Console.WriteLine("Device {0} is not in {1}.", devID, ModulesDBMaster.PathToXmlDB);
                return 1;
            }

            DevClass header = ModulesDBMaster.GetDeviceHeader(devID, ModulesDBMaster.PathToXmlDB);
            Console.WriteLine("Device {0}: {1}, vendor {2}, htype {3}, mspace {4}", devID, header.Dev_name, header.Vendor_id, header.Htype, header.Mspace);

            List<MemTemplate> sources = ModulesDBMaster.GetMemoryTemplates(devID, ModulesDBMaster.PathToXmlDB);
            Console.WriteLine("Memory sources: {0}", sources.Count);
            foreach (MemTemplate source in sources)
            {
                Console.WriteLine("  {0}, slot {1}: bar {2}, offset {3}, size {4}", source.Type, source.SlotId, source.bar, source.offset, source.size);
            }

            List<string> boards = ModulesDBMaster.GetDevicesIDofBoards(ModulesDBMaster.PathToXmlDB);
            Console.WriteLine("Boards: {0}", string.Join(", ", boards));
            return 0;
        }
    }
}
