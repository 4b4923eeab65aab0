using System;
using System.IO;
using System.Text;

namespace norleVo.Common
{
    public static class AssemblyParser
    {
        /// <summary>
        /// True for a managed assembly built for the .NET 2.0 runtime: a PE file whose CLI header
        /// leads to metadata with a runtime version starting with "v2".
        /// </summary>
        public static bool IsCLR2Assembly(string filename)
        {
            using (BinaryReader br = new BinaryReader(File.OpenRead(filename)))
            {
                if (br.ReadUInt16() != 0x5A4D) // "MZ"
                    return false;

                br.BaseStream.Position = 0x3C;
                br.BaseStream.Position = br.ReadInt32();

                if (br.ReadUInt32() != 0x4550) // "PE\0\0"
                    return false;

                // COFF header
                br.ReadUInt16();
                int sections = br.ReadUInt16();
                br.BaseStream.Position += 12;
                int optionalSize = br.ReadUInt16();
                br.ReadUInt16();

                long optionalStart = br.BaseStream.Position;

                // The data directories start at 96 in a PE32 header, at 112 in a PE32+ one.
                // The CLI header is directory 14.
                bool pe32Plus = br.ReadUInt16() == 0x20B;
                br.BaseStream.Position = optionalStart + (pe32Plus ? 112 : 96) + 14 * 8;
                uint cliRva = br.ReadUInt32();

                if (cliRva == 0)
                    return false;

                long sectionTable = optionalStart + optionalSize;

                br.BaseStream.Position = RvaToOffset(br, sectionTable, sections, cliRva) + 8;
                uint metadataRva = br.ReadUInt32();

                // metadata root: signature, versions, reserved, then the version string's length
                br.BaseStream.Position = RvaToOffset(br, sectionTable, sections, metadataRva) + 12;
                int length = br.ReadInt32();

                return Encoding.ASCII.GetString(br.ReadBytes(length)).StartsWith("v2");
            }
        }

        static long RvaToOffset(BinaryReader br, long sectionTable, int sections, uint rva)
        {
            for (int i = 0; i < sections; i++)
            {
                // VirtualSize, VirtualAddress, SizeOfRawData and PointerToRawData follow the name
                br.BaseStream.Position = sectionTable + i * 40 + 8;
                uint virtualSize = br.ReadUInt32();
                uint virtualAddress = br.ReadUInt32();
                uint rawSize = br.ReadUInt32();
                uint rawPointer = br.ReadUInt32();

                if (rva >= virtualAddress && rva < virtualAddress + Math.Max(virtualSize, rawSize))
                    return rva - virtualAddress + rawPointer;
            }

            throw new BadImageFormatException("RVA outside every section");
        }
    }
}
