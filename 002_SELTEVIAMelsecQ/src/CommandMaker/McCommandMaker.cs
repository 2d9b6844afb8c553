/*
 * Builds the binary request frames sent to a MELSEC Q PLC to read and write the B, W, D and ZR
 * devices. The public methods decide how a request is split and counted, and wrap each frame in a
 * CommandOrder that records the device name, start address and point count. The private
 * makeReadCommand and makeWriteCommand assemble the bytes in this order: subheader, network and PC
 * numbers, request length, timer, command, subcommand, three-byte start address, device code,
 * point count and, for writes, the data. The network and PC numbers given to the constructor go
 * into every frame, and no method here changes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELTEVIA.MelsecQ.Model;
using SELTEVIA.IO.MelsecQ.Utils;
using System.IO;    
namespace SELTEVIA.MelsecQ.CommandMaker
{
    internal class McCommandMaker
    {
        /// <summary>
        /// These go into byte 2 (network) and byte 6 (PC) of every frame built here.
        /// </summary>
        protected byte netNo;
        protected byte pcNo;

        private byte deviceCode = 0xA0;

        private byte[] subheader = new byte[] { 0x50, 0x00 };
        /// <summary>
        /// Bit-unit subcommand, used for the one-point read and for B writes.
        /// </summary>
        private byte[] subCmd_B = new byte[] { 0x01, 0x00 };
        /// <summary>
        /// Word-unit subcommand, used by every other read and write.
        /// </summary>
        private byte[] subCmd_W = new byte[] { 0x00, 0x00 };

        private byte[] cmd_Read = new byte[] { 0x01, 0x04 };
        private byte[] cmd_Write = new byte[] { 0x01, 0x14 };

        /// <summary>
        /// Points per write frame: 10 words for word devices, or 10 * 16 = 160 bits for B.
        /// </summary>
        private int oneShortSize = 10; // 0x0a

        internal McCommandMaker(byte netNo, byte pcNo)
        {
            this.netNo = netNo;
            this.pcNo = pcNo;
        }

        /// <summary>
        /// Reads one point in bit units and returns the bare frame rather than a CommandOrder.
        /// </summary>
        public byte[] MakeReadCommandByOneDevice(DEVICE device, int sAdd)
        {
            return makeReadCommand(device, sAdd, 1, cmd_Read, subCmd_B);
           
        }

        public CommandOrder MakeBitRead(DEVICE device, int sAdd, int devPoint)
        {
            // Rounds the point count up to the next multiple of 16, e.g. 100 becomes 112; the read
            // is in word units, 16 points to a word, so 112 points read 7 words.
            if(devPoint % 16 != 0)
                while ( ((++devPoint) % 16) != 0);

            // The CommandOrder keeps the rounded point count, but the frame asks for that count
            // divided by 16. For 100 points the order says 112 and the frame requests 7.
            return new CommandOrder(device.ToString(), sAdd, devPoint, makeReadCommand(device, sAdd, devPoint / 16, cmd_Read, subCmd_W));
        }

        /// <summary>
        /// Wraps one frame in a one-element array, with no splitting or rounding; devPoint goes
        /// into the frame as the word count exactly as given.
        /// </summary>
        public CommandOrder[] MakeWordRead(DEVICE device, int sAdd, int devPoint)
        {
            List<CommandOrder> ret = new List<CommandOrder>();             
            ret.Add(new CommandOrder(device.ToString(), sAdd, devPoint, makeReadCommand(device, sAdd, devPoint, cmd_Read, subCmd_W)));
            return ret.ToArray();
        }

        /// <summary>
        /// Returns one array per AddressCollection, in the order given. Each range is cut into
        /// frames of at most 960 points, starting at StartAddressDEC.
        /// </summary>
        public List<CommandOrder[]> MakeWordRead(DEVICE device, List<AddressCollection> aCol)
        {
            List<List<CommandOrder>> res = new List<List<CommandOrder>>();
            foreach (var ac in aCol)
            {
                int devPoint = ac.Size;
                int sAdd = ac.StartAddressDEC;
                List<CommandOrder> tmpList2 = new List<CommandOrder>();
                while (true)
                {
                    // Full 960-point frames are cut first, and only the remainder is rounded up to
                    // 16. Size 1000 gives a 960 frame at sAdd and a 48 frame (40 rounded up) at
                    // sAdd + 960; Size 2000 gives 960, 960 and 80.
                    if (devPoint <= 960)
                    {
                        if (devPoint % 16 != 0)
                            while (((++devPoint) % 16) != 0) ;
                        // Unlike MakeBitRead, the rounded count goes into the frame unchanged, not
                        // divided by 16.
                        tmpList2.Add(new CommandOrder(device.ToString(), sAdd, devPoint, makeReadCommand(device, sAdd, devPoint, cmd_Read, subCmd_W)));
                        break;
                    }
                    else
                    {
                        tmpList2.Add(new CommandOrder(device.ToString(), sAdd, 960, makeReadCommand(device, sAdd, 960, cmd_Read, subCmd_W)));
                        devPoint -= 960;
                        sAdd += 960;
                    }
                }
                res.Add(tmpList2);
            }
            return res.ConvertAll(a => a.ToArray()).ToList();
        }
            
        private byte[] makeReadCommand(DEVICE device, int sAdd, int devPoint,byte[] command ,byte[] subCommand)
        {           
            // For the four handled devices a read frame is 21 bytes: 2 subheader, 1 network, 3
            // fixed, 1 PC, 2 length, 2 timer, 2 command, 2 subcommand, 3 address, 1 device code
            // and 2 count.
            List<byte> ret = new List<byte>(21);
            ret.AddRange(subheader);       // Sub Header
            ret.Add(netNo);       // Network No                     : dafault : 00
            ret.AddRange(new byte[]{0xFF,0xFF,0x03});     // FIXED value
            ret.Add(pcNo);               // PC No                          : Dafault : FF
            // 12 is the number of bytes from the monitoring timer to the end of the frame: 2 + 2 +
            // 2 + 3 + 1 + 2.
            ret.AddRange(new byte[]{0x0C,0x00}); // Request data length  : 
            ret.AddRange(new byte[] { 0x00, 0x00 }); // Monitoring timer   : unit 250ms

            ret.AddRange(command);        // 2byte (Read : 0401 / Write : 1401)           
            ret.AddRange(subCommand);      // 2byte (Bit : 0100 / Word : 0000)   

            // -- 15
            ret.AddRange(McConverter.To3Bytes(sAdd));

            // A DEVICE outside these four cases adds no device-code byte.
            switch (device)
            {
                case DEVICE.B :
                    ret.Add(0xA0);
                    break;
                case DEVICE.W :
                    ret.Add(0xB4);
                    break;
                case DEVICE.D :
                    ret.Add(0xA8);
                    break;
                case DEVICE.ZR :
                    ret.Add(0xB0);
                    break;
            }
            
            // The two-byte count is read in the unit the subcommand selects: bits for subCmd_B,
            // words for subCmd_W.
            ret.AddRange(McConverter.To2Bytes(devPoint));
                                    
            return ret.ToArray();
        }

        /// <summary>
        /// Writes one point in bit units; the single data byte is 0x10 for true and 0x00 for false.
        /// </summary>
        public byte[] MakeWriteCommand(DEVICE device, int sAdd, bool bit)
        {
            byte[] data = bit ? new byte[] { 0x10 } : new byte[] { 0x00 };
            return makeWriteCommand(device, sAdd, 1, data, subCmd_B);

        }

        /// <summary>
        /// Splits the data into chunks of up to oneShortSize points, two bytes per point (B: up to
        /// oneShortSize * 16 points, two per byte), read from the buffer in order.
        /// </summary>
        public List<CommandOrder> MakeWriteCommand(DEVICE device, int sAdd , int devPoint, byte[] data)
        {
            int devPoint2;
            List<CommandOrder> cmdList = new List<CommandOrder>();
            byte[] tmp = null;

            // A write carries no more words than its data holds, so a group's size rounded up to
            // 16 does not zero the words past the group.
            if (!device.Equals(DEVICE.B))
                devPoint = Math.Min(devPoint, data.Length / 2);

            using (MemoryStream ms = new MemoryStream(data))
            {                               
                
                while(true)
                {
                    // Keeps this chunk's own start address before sAdd is advanced for the next
                    // pass.
                    int tmpAdd = sAdd;

                    byte[] subCommand = subCmd_W;
                    int byteCount;

                    // B goes out in bit units: one point per nibble, the first in the high nibble,
                    // as a bit tag's value holds it (0x10 = ON).
                    if(device.Equals(DEVICE.B))
                    {
                        devPoint2 = devPoint > oneShortSize * 16 ? oneShortSize * 16 : devPoint;
                        // devPoint and sAdd move by a full chunk even when the last chunk is
                        // shorter, so devPoint goes negative once the data is used up.
                        devPoint -= oneShortSize * 16;
                        sAdd += oneShortSize * 16;
                        subCommand = subCmd_B;
                        // Two points per byte, rounded up: 160 points take 80 bytes and 5 points
                        // take 3.
                        byteCount = (devPoint2 + 1) / 2;
                    }
                    else
                    {
                        devPoint2 = devPoint > oneShortSize ? oneShortSize : devPoint;
                        devPoint -= oneShortSize;
                        sAdd += oneShortSize;
                        // Two bytes per word, so a chunk of 10 words reads 20 bytes.
                        byteCount = devPoint2 * 2;
                    }

                    // Ends the loop when nothing is left. For 25 words the chunks are 10, 10 and
                    // 5; devPoint is then -5, so devPoint2 is -5. A devPoint of 0 gives an empty
                    // list.
                    if (devPoint2 <= 0)
                        break;
                                      
                    tmp = new byte[byteCount];
                    // The stream position carries over between passes, so each chunk takes the
                    // bytes right after the previous chunk's.
                    ms.Read(tmp, 0, tmp.Length);
                    cmdList.Add(new CommandOrder(device.ToString(), tmpAdd, devPoint2, makeWriteCommand(device, tmpAdd, devPoint2, tmp, subCommand)));
                }
            }
            return cmdList;
        }

        private byte[] makeWriteCommand(DEVICE device, int sAdd, int devPoint, byte[] data, byte[] subCommand)
        {
            List<byte> ret = new List<byte>(21);
            ret.AddRange(subheader);       // Sub Header
            ret.Add(netNo);       // Network No                     : dafault : 00
            ret.AddRange(new byte[] { 0xFF, 0xFF, 0x03 });     // FIXED value
            ret.Add(pcNo);               // PC No                          : Dafault : FF
           
            // The request length counts the same 12 bytes as a read plus the data. For example, 10
            // words give 20 data bytes and a length of 32.
            ret.AddRange(McConverter.To2Bytes(12 + data.Length));

            ret.AddRange(new byte[]{0x00,0x00});// Monitoring timer   : unit 250ms
            ret.AddRange(new byte[] { 0x01, 0x14 });        // 2byte (Read : 0401 / Write : 1401)           
            ret.AddRange(subCommand);      // 2byte (Bit : 0100 / Word : 0000)   

            // -- 15
            ret.AddRange(McConverter.To3Bytes(sAdd));

            switch (device)
            {
                case DEVICE.B:
                    ret.Add(0xA0);
                    break;
                case DEVICE.W:
                    ret.Add(0xB4);
                    break;
                case DEVICE.D:
                    ret.Add(0xA8);
                    break;
                case DEVICE.ZR:
                    ret.Add(0xB0);
                    break;
            }

            ret.AddRange(McConverter.To2Bytes(devPoint));
            ret.AddRange(data);
                                    
            return ret.ToArray();
        }
    }
}
