/*
 * Reads firmware images and a device parameter file into in-memory buffers and exposes them
 * through getter methods once a load is done. Intel HEX records go either into a flat 64 KB byte
 * buffer, with lowest and highest address tracking, or into per-segment program memory in the
 * shared static DeviceBuffers, where each type 04 record opens the next segment. A text image with
 * '$' address markers is read into the flat buffer, trimmed of trailing fill bytes and
 * byte-swapped per word, then written out as a listing. A one-word-per-line text file is stored
 * little-endian. DCF text is parsed section by section into ObjDictionary entries through
 * fillInData. Progress goes to the main form, failures go to message boxes or m_strErrorMessage,
 * and each loader returns an error code.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace SelveTec
{
    /// <summary>
    /// State is kept per instance and carries over between loads: fileBuffer, numRawBytes, the
    /// address bounds and the DCF counters are reset only where a method does so explicitly. Bytes
    /// a load does not write keep whatever an earlier load or ClearBuffer left in them.
    /// </summary>
    class FirmwareDownloadImage
    {

        #region class member variables

        /// <summary>
        /// Static, so every instance and every call of LoadLargeIntelHexImage share this one
        /// object. The getters for segment bounds, segment base and program memory read it
        /// directly. Nothing in this class clears its program memory, so bytes from an earlier
        /// image stay where a later image does not overwrite them.
        /// </summary>
        public static DeviceData DeviceBuffers = new DeviceData(4, 65536U, 256, 2, 4, 16383U, 256, 4);

        // Device specific information
        private int numberOfSegments;
        /// <summary>
        /// The main form that receives progress text. BeginInvoke queues each message on the form's
        /// UI thread and returns without waiting.
        /// </summary>
        private SelrovelMainForm vMainFrm;
        /// <summary>
        /// Flat 64 KB image. The Intel HEX loader indexes it by absolute address, so only addresses
        /// below 65536 fit. The TI image loader indexes it by byte offset from the '$' markers, and
        /// AlogrithmImageLoad fills it sequentially.
        /// </summary>
        private byte[] fileBuffer = new byte[65536];
        /// <summary>
        /// During a TI image load this is the word limit (8192). Afterwards it is the trimmed image
        /// length in words, which PrintSwappedDataToFile iterates over.
        /// </summary>
        private UInt32 m_uiWords;
        /// <summary>
        /// Always twice m_uiWords. During a TI load it is the exclusive upper bound on byte offsets
        /// that may be written, and afterwards the trimmed image length in bytes.
        /// </summary>
        private UInt32 m_uiBytes;
        /// <summary>
        /// The pre-fill value for the TI image buffer. The trimming scan treats trailing bytes
        /// equal to it as unused.
        /// </summary>
        private byte fill_char;

        /// <summary>
        /// Holds at most 768 parsed DCF entries, filled in order at index NumberOfMsgs.
        /// </summary>
        public ObjDictionary[] DcfData = new ObjDictionary[768];
        /// <summary>
        /// Holds at most 16 copies of sub-index 0 entries whose object index is 0x16xx or 0x1Axx;
        /// see fillInData.
        /// </summary>
        public ObjDictionary[] DcfEnd = new ObjDictionary[16];
        /// <summary>
        /// The count of accepted DCF entries and the next free DcfData slot. No method shown resets
        /// it, so a second DCF load appends after the first.
        /// </summary>
        private UInt32 NumberOfMsgs = 0;
        /// <summary>
        /// The count of entries copied into DcfEnd and its next free slot; it is likewise never
        /// reset here.
        /// </summary>
        private UInt32 NumberOfEnd = 0;

        /// <summary>
        /// A single DCF entry: a 16-bit object index, an 8-bit sub-index, a type code and a 32-bit
        /// value, all parsed from hex text. As a struct, DcfData[n].ObjId = x writes into the array
        /// element in place.
        /// </summary>
        public struct ObjDictionary
        {
            public ushort ObjId;
            public byte SubId;
            public byte DataType;
            public UInt32 DataValue;
            /// <summary>
            /// A write-only property. Assigning it any byte value zeroes all four fields, and the
            /// assigned value itself is ignored.
            /// </summary>
            public byte ObjectDictionary
            {                // 'Initialize' method
                set
                {
                    ObjId = 0;
                    SubId = 0;
                    DataType = 0;
                    DataValue = 0;
                }
            }
        };
        
        #endregion

        #region class constructors / deconstructors / member functions

        /// <summary>
        /// Prepares an empty image: the flat buffer is filled with 0xFF, the address bounds are set
        /// to sentinels so the first stored byte replaces them, and the TI word limit is set to
        /// 8192 words (16384 bytes).
        /// </summary>
        public FirmwareDownloadImage(SelrovelMainForm mainFrm)
        {
            // -1 means no segment yet. The first type 04 or data record raises it to slot 0.
            numberOfSegments = -1;
            // Fills with 0xFF rather than 0, so unwritten addresses read as 0xFF until ClearBuffer
            // or a loader changes them.
            for (Int64 i = 0; i < 65536; i++)
            {
                fileBuffer[i] = 0xFF;
            }

            fileSize = 0;
            // 65536 lies above every valid index, so the first data record's address is always
            // lower and replaces it. GetLowestAddress returns 65536 unchanged if no data was ever
            // stored.
            lowestAddress = 65536;
            highestAddress = 0;
            numRawBytes = 0;
            // Kept for the BeginInvoke progress calls made by every loader.
            vMainFrm = mainFrm;

            fill_char = 0xff;
            // 8192 words × 2 = 16384 bytes; LoadSelrovelTIimageFile restores the same pair at the
            // start of each load.
            m_uiWords = 8192;
            m_uiBytes = m_uiWords * 2;


        }
               
        
        /// <summary>
        /// Sets all 65536 bytes to 0, not to the 0xFF used by the constructor and the TI loader.
        /// Counters, address bounds and DeviceBuffers are left as they are.
        /// </summary>
        public void ClearBuffer()
        {
            for (Int64 i = 0; i < 65536; i++)
            {
                fileBuffer[i] = 0;
            }
        }

        /// <summary>
        /// Checks an Intel HEX line by adding every two-digit pair after the first character into a
        /// byte, so the sum wraps modulo 256. A correct record, checksum byte included, sums to
        /// zero. For example ":0100000041BE" gives 01+00+00+00+41+BE = 0x100, which wraps to 0 and
        /// passes. The first character is skipped without being checked. An odd count of digits
        /// makes Substring throw ArgumentOutOfRangeException, and a non-hex pair makes Byte.Parse
        /// throw FormatException; both propagate to the caller.
        /// </summary>
        public enFirmwareLoadErrorCodes VerifyHexFileChecksum(string line)
        {
            enFirmwareLoadErrorCodes error = enFirmwareLoadErrorCodes.NO_ERRORS;
            byte thisRecordSum = 0;
            byte tempByte = 0;

            // Starts at 1 to step over the ':' and advances two characters per byte.
            for (int i = 1; i < line.Length; i += 2)
            {
                tempByte = Byte.Parse(line.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                // Byte compound addition is unchecked here, so the running sum wraps instead of
                // throwing.
                thisRecordSum += tempByte;
            }
            if (thisRecordSum != 0)
            {
                error = enFirmwareLoadErrorCodes.BAD_REC_CHECKSUM;
            }

            return error;

        }

        /// <summary>
        /// Exchanges the two bytes of a 16-bit value, for example 0x1234 becomes 0x3412.
        /// </summary>
        private UInt16 SwapUShort(UInt16 uiValue)
        {
            return (UInt16)(((uiValue & 0xff) << 8) | ((uiValue & 0xff00) >> 8));
        }
        /// <summary>
        /// Reads a text image from the caller's reader until EndOfStream. It places bytes at
        /// offsets set by '$' markers, cuts trailing fill, swaps the two bytes of every word and
        /// writes the listing. The first character picks the line kind: 0x02 and 0x03 lines are
        /// skipped, '$' lines set the position, and any other line is scanned for
        /// whitespace-separated hex pairs. Any exception, such as a null first line from an empty
        /// stream, is stored in m_strErrorMessage and returned as NOT_SUPPORTED. The reader is not
        /// closed here and stays with the caller.
        /// </summary>
        public enFirmwareLoadErrorCodes LoadSelrovelTIimageFile(StreamReader fstreamRdr)
        {
            // A line longer than 1024 characters makes the CopyTo below throw, and that ends the
            // load as NOT_SUPPORTED.
            Char[] temp_buffer = new Char[1024];

            // Holds the four marker digits plus a terminator slot.
            Char[] TempStr = new Char[5];

            UInt16 markerOffset, dataByte;

            // byte_cnt is the read position in the current line. byte_cnt2 is the write position
            // relative to the current marker and persists across lines until the next '$' line
            // resets it.
            UInt16 byte_cnt = 0, byte_cnt2 = 0;


            // With no '$' line yet, data starts at offset 0.
            markerOffset = 0;

            dataByte = 0;

            // Pre-fills with fill_char so the trimming scan after parsing can tell unwritten bytes
            // from data.
            for (Int64 i = 0; i < 65536; i++)
            {
                fileBuffer[i] = fill_char;
            }

            try
            {
                int llength = 0;

                // Each load starts from the full limit, not the size left by an earlier image.
                m_uiWords = 8192;
                m_uiBytes = m_uiWords * 2;

                //Open the file  and read the header
                while (true)
                {
                    string line = String.Empty;

                    // At end of stream ReadLine returns null and the Length access below throws.
                    // The EndOfStream test at the bottom of the loop prevents that for every line
                    // except the first.
                    line = fstreamRdr.ReadLine();

                    llength = line.Length;

                    // Clearing to '\0' means the lookahead at byte_cnt + 1 past the line end reads
                    // '\0', which is neither whitespace nor hex, instead of characters left over
                    // from a longer earlier line.
                    for (int i = 0; i < 1024; i++)
                    {
                        temp_buffer[i] = '\0';
                    }

                    line.CopyTo(0, temp_buffer, 0, line.Length);

                    // Ignore empty lines. SOH or STX Control characters
                    byte_cnt = 0;
                    // An empty line leaves '\0' in slot 0, goes to default, and its scan loop runs
                    // zero times.
                    switch (temp_buffer[byte_cnt])
                    {
                        case '\x02':

                            break;
                        case '\x03':
                            break;
                        // Characters 2 to 5 hold four hex digits. For example "$ 0010" gives
                        // 0x0010 and a byte offset of 0x20; character 1 is not examined.
                        case '$':
                            {
                                byte_cnt += 2;
                                Array.Copy(temp_buffer, byte_cnt, TempStr, 0, 4);
                                TempStr[4] = '\0';
                                line = String.Empty;
                                for (int i = 0; i < 4; i++)
                                {
                                    line += TempStr[i];
                                }
                                // Parsing throws FormatException if the four characters are not
                                // hex, which ends the load as NOT_SUPPORTED.
                                markerOffset = UInt16.Parse(line, NumberStyles.HexNumber);

                                // The marker counts 16-bit words while fileBuffer counts bytes, so
                                // the value is doubled.
                                markerOffset = (UInt16)(markerOffset * 2);

								// The status text shows the four digits as read, before doubling.
								vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "Found Marker: $"+line, 0);

								// Following data bytes are written from the new marker offset
								// onward.
								byte_cnt2 = 0;

                                byte_cnt += 6;
                            }
                            break;


                        default:
                            {
                                // Load in Program Memory Data
                                while (byte_cnt < llength)
                                {
                                    // Skips spaces and tabs; the '\0' padding stops this at the
                                    // end of the line.
                                    while (Char.IsWhiteSpace(temp_buffer[byte_cnt]))
                                    {
                                        byte_cnt++;
                                    }
                                    // Both characters must be hex digits to form a byte. Otherwise
                                    // only one character is skipped, so a stray character shifts
                                    // the pairing by one.
                                    if (IsCharValidHex(temp_buffer[(byte_cnt)])
                                        && IsCharValidHex(temp_buffer[(byte_cnt + 1)]))
                                    {
                                        line = String.Empty;

                                        line += temp_buffer[(byte_cnt)];
                                        line += temp_buffer[(byte_cnt + 1)];

                                        // Two hex digits give 0x00 to 0xFF.
                                        dataByte = (UInt16)UInt32.Parse(line, NumberStyles.HexNumber);
                                        byte_cnt += 2;
                                    
                                        // Read data in bytes
                                        if (dataByte <= 0xff)
                                        {
                                            // The write limit is m_uiBytes. It is set to 16384
                                            // (8192 words) at the start of every load.
                                            if ((byte_cnt2 + markerOffset) < m_uiBytes)
                                            {
                                                // Byte number byte_cnt2 after the marker goes to
                                                // markerOffset + byte_cnt2. For example, marker
                                                // 0x0010 gives offset 0x20, and its third byte lands
                                                // at 0x22.
                                                fileBuffer[markerOffset + byte_cnt2] = (byte)dataByte;

                                                byte_cnt2++;
                                            }
                                            else
                                            {
                                                // A byte at or past offset 16384 stops the load.
                                                // Bytes already stored stay in fileBuffer, and no
                                                // trimming, swapping or listing happens.
                                                return enFirmwareLoadErrorCodes.NOT_SUPPORTED;
                                            }
                                        }
                                        else
                                        {
                                            return enFirmwareLoadErrorCodes.NOT_SUPPORTED;
                                        }
                                    }
                                    else
                                    {
                                        byte_cnt++;
                                    }

                                }
                            }
                            break;
                    }
                    // Tested after the line is processed, so the last line is still parsed.
                    if ((fstreamRdr.EndOfStream) == true)
                    {
                        break;
                    }
                }
                //Swap bytes
                byte_cnt2 = (UInt16)m_uiBytes;

                // The empty body moves byte_cnt2 back until it rests on the last byte that differs
                // from fill_char. A trailing data byte of 0xFF therefore counts as fill and is
                // trimmed away.
                do
                {
                } while ((fileBuffer[--byte_cnt2] == fill_char));


                // Converts the last used byte index to a whole word count. For example, index 9
                // gives 9/2+1 = 5 words (10 bytes), and index 8 also gives 5, so an odd trailing
                // byte keeps its word partner.
                m_uiWords = (UInt32)(((UInt32)byte_cnt2 / 2) + 1);
                m_uiBytes = m_uiWords * 2;
                // FileSize and GetFileSize report this trimmed byte count after a TI load.
                numRawBytes = m_uiBytes;

                // Each pair is printed as four hex digits with the first byte high, parsed back
                // and swapped. For bytes 0x12, 0x34: "1234" gives 0x1234, the swap gives 0x3412,
                // and the pair is stored as 0x34, 0x12. The net effect is that the two bytes of
                // every word trade places.
                UInt16 word_x = 0;
				Int64 index_i = 0;
                    // A do-while, so it runs at least once; the trimmed image always has at least
                    // one word.
                    do
                    {
                        string templine = String.Empty;
                        templine += (fileBuffer[index_i].ToString("X").PadLeft(2, '0'));
                        templine += (fileBuffer[index_i + 1].ToString("X").PadLeft(2, '0'));
                        UInt16 iLine = UInt16.Parse(templine, NumberStyles.HexNumber);
                        word_x = SwapUShort(iLine);

                        fileBuffer[index_i] = (byte)((word_x&0xff00)>>8);
                        fileBuffer[index_i + 1] = (byte)(word_x);

                        index_i = index_i + 2;
                    } while (index_i < (m_uiWords * 2));


                // Runs only after the swap. The listing prints the odd byte first, so with the
                // example above it shows "1234", the word as it appeared in the text file.
                PrintSwappedDataToFile();

            }
            catch (Exception e)
            {
                // The message is kept in the field rather than shown in a dialog; the caller only
                // receives the code.
                m_strErrorMessage = "Error - Unable to continue reading TI-Image file: " + e.Message;
                return (enFirmwareLoadErrorCodes.NOT_SUPPORTED);
            }
            return (enFirmwareLoadErrorCodes.NO_ERRORS);
        }

        /// <summary>
        /// Returns true for an empty string, and then the Parse call in fillInData throws
        /// FormatException. A null argument throws NullReferenceException from test.Length. A "0x"
        /// prefix fails because 'x' is not a hex digit.
        /// </summary>
        public bool IsStringValidHex(string test)
        {
            for (int i = 0; i < test.Length; i++)
            {
                if (false == IsCharValidHex(test[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts only ASCII 0-9, A-F and a-f; other Unicode digits are rejected.
        /// </summary>
        public bool IsCharValidHex(char c)
        {
            if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f'))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Overwrites a fixed listing file with one line per word for the first m_uiWords words.
        /// Each line holds the word index as four lowercase hex digits, " :   ", and the word as
        /// odd byte then even byte. Three word values get a mnemonic: for the first two, the
        /// following word is taken as the operand, printed on the same line, and skipped. Lines end
        /// with "\n" only. Any I/O failure is stored in m_strErrorMessage and the load result is
        /// not affected.
        /// </summary>
        public void PrintSwappedDataToFile()
        {
            string filename = @"C:\NewSelrovelDiagnosticsImage.lst";

            string temp_LstStr = String.Empty;

            try
            {
                // false for append, so each run replaces the previous listing.
                System.IO.StreamWriter lstFile = new System.IO.StreamWriter(filename, false);

                for (long i = 0; i < m_uiWords; i++)
                {
                    // For example, word index 0x1A holding bytes 0x80, 0x79 prints "001a :
                    // 7980".
                    temp_LstStr = (i.ToString("X").PadLeft(4, '0')).ToLower() + " :   " + (fileBuffer[(i * 2) + 1].ToString("X").PadLeft(2, '0')).ToLower() + (fileBuffer[(i * 2)].ToString("X").PadLeft(2, '0')).ToLower();

                    lstFile.Write(temp_LstStr);

                    temp_LstStr = String.Empty;

                    // Rebuilds the same word in upper case so it can be parsed; the case has no
                    // effect on HexNumber parsing.
                    temp_LstStr += (fileBuffer[((i * 2) + 1)].ToString("X").PadLeft(2, '0'));
                
                    temp_LstStr += (fileBuffer[(i * 2)].ToString("X").PadLeft(2, '0'));

                    UInt16 iLine = UInt16.Parse(temp_LstStr, NumberStyles.HexNumber);
                    switch (iLine)
                    {
                        case 0x7980: //7980(0111100110000000):  GOTO Call_addr_15:0
                            // Moves to the operand word, so the outer loop's own increment skips
                            // it. For example, words 7980, 0123 print "0000 :   7980  B 0123" and
                            // no separate line for 0123.
                            i++;
                            temp_LstStr = String.Empty;
                            temp_LstStr += (fileBuffer[(((i) * 2) + 1)].ToString("x").PadLeft(2, '0'));
                            temp_LstStr += (fileBuffer[(i) * 2].ToString("x").PadLeft(2, '0'));
                            iLine = UInt16.Parse(temp_LstStr, NumberStyles.HexNumber);
							// The operand is printed as four lowercase hex digits.
							lstFile.Write("  B " + iLine.ToString("x").PadLeft(4, '0').ToLower());
						break;

                        case 0x7A80: //7A80(0111101010000000):  CALL Call_addr_15:0
                            // Same operand handling as the branch above, printed with "CALL".
                            i++;
                            temp_LstStr = String.Empty;
                            temp_LstStr += (fileBuffer[(((i) * 2) + 1)].ToString("X").PadLeft(2, '0'));
                            temp_LstStr += (fileBuffer[(i * 2)].ToString("X").PadLeft(2, '0'));
                            iLine = UInt16.Parse(temp_LstStr, NumberStyles.HexNumber);
                            lstFile.Write("  CALL " + iLine.ToString("x").PadLeft(4, '0').ToLower ());
                            break;

                        // Has no operand, so i is not advanced.
                        case 0xEF00: //EF00(1110111100000000):  RETURN
							lstFile.Write("  RET");
                            break;

                        default:
                            break;
					}


					// A newline is written once per printed word. An operand consumed above shares
					// its opcode's line.
					lstFile.Write("\n");
                }

                lstFile.Close();
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Print Error: " + e.Message;
            }
        }

        /// <summary>
        /// Reads a text file with one 16-bit hex value per line into fileBuffer from index 0, low
        /// byte first: "1234" stores 0x34 then 0x12. Lines equal to "Download completed" are
        /// skipped. An empty or non-hex line closes the reader and returns NOT_SUPPORTED, with the
        /// reason in m_strErrorMessage. numRawBytes becomes the number of bytes stored, and the
        /// address bounds are not touched. The buffer holds 32768 words; one more line indexes past
        /// it and throws IndexOutOfRangeException, which is not caught here.
        /// </summary>
        public enFirmwareLoadErrorCodes AlogrithmImageLoad(string filename)
        {
            StreamReader fstreamRdr = null;

            try
            {
                // Opening failures, such as a missing file, are reported through m_strErrorMessage
                // and NOT_SUPPORTED.
                fstreamRdr = new System.IO.StreamReader(filename);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Error - Unable to instantiate an instance of StreamReader: " + e.Message;
                return (enFirmwareLoadErrorCodes.NOT_SUPPORTED);
            }

            string line = string.Empty;
            long index = 0;

            while (false == fstreamRdr.EndOfStream)
            {
                try
                {
                    line = fstreamRdr.ReadLine();
                }
                catch (Exception e)
                {
                    m_strErrorMessage = "Error - StreamReader Readline error: " + e.Message;
                    fstreamRdr.Close();
                    return (enFirmwareLoadErrorCodes.NOT_SUPPORTED);
                }
                // An exact, case-sensitive comparison; any other text, including that phrase with
                // extra spaces, is parsed as a number.
                if (line != "Download completed")
                {
                    UInt16 aLine = 0;
                    try
                    {
                        // Up to four hex digits. A value above 0xFFFF throws OverflowException and
                        // an empty line FormatException; both are caught below.
                        aLine = UInt16.Parse(line, NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        m_strErrorMessage = "Error - Unable to convert line : " + line + " to a UInt16 quantity: " + e.Message;
                        fstreamRdr.Close();
                        return (enFirmwareLoadErrorCodes.NOT_SUPPORTED);
                    }

                    // The low byte goes first, so each word is stored little-endian.
                    fileBuffer[index++] = (byte)(aLine & 0x00FF);
                    fileBuffer[index++] = (byte)(aLine >> 8);
                }
            }

            // The count of bytes, which is twice the number of word lines.
            numRawBytes = index;
            fstreamRdr.Close();
            return (enFirmwareLoadErrorCodes.NO_ERRORS);
        }

        /// <summary>
        /// Stores one DCF entry at DcfData[storeAt], but only when ObjectFlags and accessType are
        /// both true; otherwise it returns false. Each of the four strings must pass
        /// IsStringValidHex and is parsed as hex. The first failure returns false and may leave the
        /// earlier fields written. The caller advances NumberOfMsgs only on true, so a rejected
        /// slot is overwritten by the next accepted entry. Sub-index 0 of objects 0x16xx and 0x1Axx
        /// are also copied to DcfEnd.
        /// </summary>
        public bool fillInData(string index, string subIndex, string dataType, string dataValue, bool ObjectFlags , bool accessType, UInt32 storeAt)
        {
            if (ObjectFlags && accessType)
            {
                if (IsStringValidHex(index))
                {
                    // More than four significant hex digits make the value exceed 0xFFFF, and
                    // UInt16.Parse throws OverflowException.
                    DcfData[storeAt].ObjId = UInt16.Parse(index, NumberStyles.HexNumber);
                }
                else
                {
                    return false;
                }

                if (IsStringValidHex(subIndex))
                {
                    // The caller's default "0000" parses to 0.
                    DcfData[storeAt].SubId = Byte.Parse(subIndex, NumberStyles.HexNumber);
                }
                else
                {
                    return false;
                }

                if (IsStringValidHex(dataType))
                {
                    // The caller has already removed any "0x" prefix from the type text.
                    DcfData[storeAt].DataType = Byte.Parse(dataType, NumberStyles.HexNumber);
                }
                else
                {
                    return false;
                }

                if (IsStringValidHex(dataValue))
                {
                    // Up to eight hex digits fit a UInt32.
                    DcfData[storeAt].DataValue = UInt32.Parse(dataValue, NumberStyles.HexNumber);
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }

            // The mask keeps the high byte of the index. For example 0x1A01 & 0xFF00 = 0x1A00
            // matches, while 0x1801 gives 0x1800 and does not.
            if (((DcfData[storeAt].ObjId & 0xFF00) == 0x1A00)
                || ((DcfData[storeAt].ObjId & 0xFF00) == 0x1600))
            {
                // Only sub-index 0 of those objects is copied.
                if (DcfData[storeAt].SubId == 0)
                {
                    // The copy keeps the parsed value. The slot in DcfData keeps index, sub-index
                    // and type but has its value zeroed below. A seventeenth copy indexes past
                    // DcfEnd and throws.
                    DcfEnd[NumberOfEnd].ObjId = DcfData[storeAt].ObjId;
                    DcfEnd[NumberOfEnd].SubId = DcfData[storeAt].SubId;
                    DcfEnd[NumberOfEnd].DataValue = DcfData[storeAt].DataValue;
                    DcfEnd[NumberOfEnd].DataType = DcfData[storeAt].DataType;
                    // DcfData now holds 0 for this entry, while DcfEnd holds the value from the
                    // file.
                    DcfData[storeAt].DataValue = 0;
                    NumberOfEnd++;
                }

            }
            return true;

        }

        /// <summary>
        /// Parses a DCF text file line by line into DcfData through fillInData, keeping the current
        /// entry's fields in local strings. A bracketed hex header such as "[1018]" flushes the
        /// pending entry and starts a new object. A bracketed header containing "sub" flushes and
        /// sets only the sub-index. Key lines set the value, flags, type and access fields. The
        /// last pending entry is flushed after the loop. Non-DCF extensions, I/O failures and
        /// FileInfo or StreamReader exceptions return a specific code after a message box.
        /// </summary>
        public enFirmwareLoadErrorCodes loadVX2MotorControllerDCF(string fileName)
        {

            StreamReader fstreamRdr = null;

            try
            {
                // Opens and closes at once as a probe; any exception is swallowed, and the real
                // open below reports the problem.
                fstreamRdr = new System.IO.StreamReader(fileName);
                fstreamRdr.Close();
            }
            catch (Exception file_not_exists_ex)
            {
                // Do nothing. This ex would never occur as the file selected
                // using the open File dialog always exists. But we need to
                // catch it otherwise exception goes to debugger.
            }
            enFirmwareLoadErrorCodes retVal = enFirmwareLoadErrorCodes.NO_ERRORS;

            // Queued on the UI thread before the file is opened, so it appears even when opening
            // fails.
            vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "DCF parser started...\n", 0);
            try
            {
                fstreamRdr = new StreamReader(fileName);
                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    // ToUpper makes the comparison case-insensitive: ".dcf" is accepted too.
                    if (fi.Extension.ToUpper() != ".DCF")
                    {
						vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "Invalid File Extension - File extension must be \"DCF\"\n", 0);
                        MessageBox.Show("ERROR - File extension must be \"DCF\"", "Invalid File Extension", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // No lines are parsed in this case; the reader is closed at the end of the
                        // method.
                        retVal = enFirmwareLoadErrorCodes.INVALID_EXT;
                    }
                    else
                    {
						vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "File: " + fileName.ToString() + " Successfully opened...\n", 0);

                        // fileSize is the length on disk from FileInfo, not the amount of data
                        // parsed.
                        fileSize = fi.Length;
						vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "File is " + fileSize.ToString() + " Bytes in length...\n", 0);

                        // A zero-length file skips parsing and returns NO_ERRORS without the
                        // closing status lines.
                        if (fileSize > 0)
                        {
                            string line = null;
                            bool break_out_of_while_loop = false;

                            string index = null ; 
                            string subIndex = null;
                            string dataType = null;
                            string dataValue = null;
                            // Starts false so the first header's flush, which sees a null index,
                            // stores nothing.
                            bool ObjectFlags = false;
                            bool accessType = false;
                            do
                            {
                                try
                                {
                                    // The loop is a do-while and the file is known to be
                                    // non-empty, so this first read returns a line.
                                    line = fstreamRdr.ReadLine();
                                    // Lines containing this marker text are skipped whole.
                                    if (false == line.Contains("SEVCONFIELD"))
                                    {
                                        String[] lineParts;
                                        // Splitting on both brackets puts the header text in
                                        // lineParts[1]. For example "[1018]" gives "", "1018", "".
                                        lineParts = line.Split('[',']');
                                        if (lineParts.Length > 1)
                                        {
                                            // A pure hex header starts a new object.
                                            if (IsStringValidHex(lineParts[1]))
                                            {
                                                // The previous entry is written before its fields
                                                // are replaced, because each entry is known to be
                                                // complete only when the next header arrives.
                                                if (fillInData(index, subIndex, dataType, dataValue, ObjectFlags, accessType, NumberOfMsgs))
                                                    NumberOfMsgs++;

                                                subIndex = "0000"; // Reset to default value for every mew element
                                                dataType = null;
                                                dataValue = null;
                                                // The flag defaults to set and access to cleared, so
                                                // an object needs an AccessType line containing "rw"
                                                // to be stored, and an ObjFlags line with bit 0 set
                                                // vetoes it.
                                                ObjectFlags = true;
                                                accessType = false;

                                                // The index text is kept as written and parsed only
                                                // when fillInData runs.
                                                index = lineParts[1];
                                            }
                                            else
                                            {
                                                 // Any other bracketed header without "sub" is
                                                 // ignored, and the pending entry keeps collecting
                                                 // fields.
                                                 if (lineParts[1].Contains("sub"))
                                                 {
                                                     // The object or sub-entry before this one is flushed
                                                     // first.
                                                     if (fillInData(index, subIndex, dataType, dataValue, ObjectFlags, accessType, NumberOfMsgs))
                                                         NumberOfMsgs++;

                                                     // The sub-index is the text between the first 'b'
                                                     // and the ']'. For example "[1018sub1]" splits into
                                                     // "[1018su", "1", "", which gives "1".
                                                     lineParts = line.Split('b', ']');
                                                    subIndex = lineParts[1] ;
                                                    dataType = null;
                                                    dataValue = null;
                                                    // accessType is not reset here, so a sub-entry keeps
                                                    // the previous entry's access setting until an
                                                    // AccessType line changes it.
                                                    ObjectFlags = true;
                                                 }
                                            }

                                        }
                                        else
                                        {
                                            // Lines without brackets are key lines. The four
                                            // checks below are independent, so one line could set
                                            // more than one field.
                                            if (line.Contains("ParameterValue"))
                                            {
                                                // The value is the text after the first 'x'. For
                                                // example "ParameterValue=0x12" gives "12". A value
                                                // with no 'x' leaves dataValue unchanged.
                                                lineParts = line.Split('x');
                                                if (lineParts.Length > 1)
                                                {
                                                    dataValue = lineParts[1];
                                                }
                                            }

                                            if (line.Contains("ObjFlags"))
                                            {
                                                lineParts = line.Split('x');
                                                if (lineParts.Length > 1)
                                                {
                                                    // The text after 'x' must be hex, or FormatException
                                                    // is thrown; it is not one of the exceptions caught
                                                    // inside this loop.
                                                    UInt32 flagBit = UInt32.Parse(lineParts[1],System.Globalization.NumberStyles.HexNumber);

                                                    // Only bit 0 counts. For example 0x0 keeps the entry
                                                    // eligible, while 0x1 or 0x3 makes fillInData reject
                                                    // it.
                                                    flagBit &= 0x0001;
                                                    if (flagBit == 0)
                                                        ObjectFlags = true ;
                                                    else
                                                        ObjectFlags = false;
                                                }
                                            }

                                            if (line.Contains("DataType"))
                                            {
                                                lineParts = line.Split('=');
                                                if (lineParts.Length > 1)
                                                {
                                                    // The text after the first '='. For example
                                                    // "DataType=0x0007" gives "0007" after the prefix is
                                                    // removed below.
                                                    dataType = lineParts[1];
                                                    if (dataType.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        dataType = dataType.Substring(2);
                                                    }
                                                }
                                            }

                                            if (line.Contains("AccessType"))
                                            {
                                                // AccessType values such as "rw" or "rwr" contain
                                                // "rw" and count as writable; "ro", "wo" and "const"
                                                // do not.
                                                lineParts = line.Split('=');
                                                // AccessType needs an '=' on the line, or lineParts[1] is
                                                // out of range.
                                                if (lineParts[1].Contains("rw"))
                                                {
                                                    accessType = true;
                                                }
                                                else
                                                {
                                                    accessType = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                
                                catch (OutOfMemoryException oom_ex)
                                {
                                    // Stops the loop. The reader is closed here and again at the
                                    // end of the method, and closing a StreamReader twice is
                                    // allowed.
                                    break_out_of_while_loop = true;
                                    fstreamRdr.Close();
                                    MessageBox.Show("ERROR - ReadLine: " + oom_ex.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    retVal = enFirmwareLoadErrorCodes.OUT_OF_MEMORY;
                                }
                                catch (IOException genericIOex)
                                {
                                    break_out_of_while_loop = true;
                                    fstreamRdr.Close();
                                    MessageBox.Show("ERROR - ReadLine: " + genericIOex.Message, "IO Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    retVal = enFirmwareLoadErrorCodes.IO_EXC;
                                }
                            } while ((!break_out_of_while_loop) && (!fstreamRdr.EndOfStream));
                            
                            //This is to fill in the last element loaded
                            if (fillInData(index, subIndex, dataType, dataValue, ObjectFlags, accessType, NumberOfMsgs))
                                NumberOfMsgs++;

                            // The byte count and the bounds shown were not changed by the DCF
                            // parse, so they repeat whatever the last image load left.
                            if (enFirmwareLoadErrorCodes.NO_ERRORS == retVal)
                            {
                                vMainFrm.PostStatusOnSingleLine("Processing Complete..." + numRawBytes.ToString() + " Bytes Buffered\n");
                                vMainFrm.PostStatusOnSingleLine("Min Address: 0x" + lowestAddress.ToString("X") + "\n");
                                vMainFrm.PostStatusOnSingleLine("Max Address: 0x" + highestAddress.ToString("X") + "\n");
                            }
                        }
                    }
                }
                catch (ArgumentNullException FINull)
                {
                    // Order matters from here on: a derived exception must be caught before its
                    // base, so ArgumentNullException comes before ArgumentException.
                    MessageBox.Show("ERROR - FileInfo: " + FINull.Message, "Argument Null Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.ARG_NULL_EXC;
                }
                catch (System.Security.SecurityException fISSex)
                {
                    MessageBox.Show("ERROR = FileInfo" + fISSex.Message, "Generic Security Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.SECURITY_EXC;
                }
                catch (ArgumentException FIAex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIAex.Message, "Generic Argument Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.ARG_EXC;
                }
                catch (UnauthorizedAccessException FIUAex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIUAex.Message, "Unauthorized Access Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.UNAUTH_ACCESS;
                }
                catch (PathTooLongException FIPTLex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIPTLex.Message, "PathTooLong Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.PATH_TOO_LONG;
                }
                catch (NotSupportedException FINSex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FINSex.Message, "Not Supported Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.NOT_SUPPORTED;
                }
            }
            catch (ArgumentNullException argNullEx)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException and
                // must appear before it.
                MessageBox.Show("ERROR - StreamReader: " + argNullEx.Message, "Argument Null Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.ARG_NULL_EXC;
            }
            catch (ArgumentException peac)
            {
                MessageBox.Show("ERROR - StreamReader: " + peac.Message, "Generic Argument Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.ARG_EXC;
            }
            catch (FileNotFoundException fnfo)
            {
                MessageBox.Show("ERROR - StreamReader: " + fnfo.Message, "File Not Found Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.FILE_NOT_FOUND;
            }
            catch (DirectoryNotFoundException dnfo)
            {
                MessageBox.Show("ERROR - StreamReader: " + dnfo.Message, "Directory Not Found Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.DIRECTORY_NOT_FOUND;
            }
            catch (IOException peio)
            {
                MessageBox.Show("ERROR - StreamReader: " + peio.Message, "Generic IO Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.IO_EXC;
            }

            // Closes the reader on every exit path that reaches here, including after a wrong
            // extension.
            if (fstreamRdr != null)
            {
                fstreamRdr.Close();
            }
            return retVal;
        }
        

        /// <summary>
        /// Parses an Intel HEX file into the segmented DeviceBuffers rather than fileBuffer. Each
        /// line is checksum-tested, must start with ':', and is split into length, 16-bit offset
        /// and type. Type 00 stores bytes at [current segment, offset + i] and widens that
        /// segment's low and high address. Type 04 opens the next segment with its base address.
        /// Type 01 ends parsing, and other types are ignored. numberOfSegments restarts at -1 for
        /// each load, but numRawBytes and program memory are not cleared.
        /// </summary>
        public enFirmwareLoadErrorCodes LoadLargeIntelHexImage(string fileName)
        {
            StreamReader fstreamRdr = null;

            try
            {
                // The same discarded probe open as in the other loaders.
                fstreamRdr = new System.IO.StreamReader(fileName);
                fstreamRdr.Close();
            }
            catch (Exception file_not_exists_ex)
            {
                // Do nothing. This ex would never occur as the file selected
                // using the open File dialog always exists. But we need to
                // catch it otherwise exception goes to debugger.
            }
            enFirmwareLoadErrorCodes retVal = enFirmwareLoadErrorCodes.NO_ERRORS;

            vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "Intel Hex Parser Started...\n", 0);
            try
            {
                fstreamRdr = new StreamReader(fileName);
                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    // Only ".hex", in any case, is accepted.
                    if (fi.Extension.ToUpper() != ".HEX")
                    {
                        vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "Invalid File Extension - File extension must be \"HEX\"\n", 0);
                        MessageBox.Show("ERROR - File extension must be \"HEX\"", "Invalid File Extension", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        retVal = enFirmwareLoadErrorCodes.INVALID_EXT;
                    }
                    else
                    {
                        vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "File: " + fileName.ToString() + " Successfully opened...\n", 0);

                        fileSize = fi.Length;
                        vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "File is " + fileSize.ToString() + " Bytes in length...\n", 0);

                        if (fileSize > 0)
                        {
                            string line = null;
                            bool break_out_of_while_loop = false;
                            byte recordType = 0;
                            
                            // Read from four hex digits, so it is at most 0xFFFF.
                            UInt32 loadOffset = 0;
                            // -1 means no segment yet; the first data record or type 04 record
                            // moves it to 0.
                            numberOfSegments = -1;

                             byte dataByte;
                            do
                            {
                                try
                                {
                                    byte recordLength = 0;
                                    int index = 0;
                                
                                    line = fstreamRdr.ReadLine();
                                    // continue in a do-while still evaluates the loop condition,
                                    // so a blank last line ends the loop normally.
                                    if (line.Length == 0)
                                    {
                                        continue;
                                    }
                                    // The checksum is tested before the ':' check, so a line with
                                    // a bad start character may be reported as a checksum error
                                    // instead.
                                    if (VerifyHexFileChecksum(line) == enFirmwareLoadErrorCodes.BAD_REC_CHECKSUM)
                                    {
                                        break_out_of_while_loop = true;
                                        fstreamRdr.Close();
                                        // The status repeats the file-size text; the checksum
                                        // error itself is shown in the message box below.
                                        vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "File is " + fileSize.ToString() + " Bytes in length...\n", 0);
                                        MessageBox.Show("ERROR - Invalid Hex File Record Checksum", "Invalid Record Checksum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        retVal = enFirmwareLoadErrorCodes.BAD_REC_CHECKSUM;
                                    }
                                    else if (line[index] != ':')
                                    {
                                        break_out_of_while_loop = true;
                                        fstreamRdr.Close();
                                        MessageBox.Show("ERROR - Invalid record start character", "Invalid character", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        retVal = enFirmwareLoadErrorCodes.BAD_HEX_RECORD;
                                    }
                                    else
                                    {
                                        // move past start of line, ':'
                                        index++;
                                        try
                                        {
                                            // A length field with non-hex digits throws
                                            // FormatException, caught below as FORMAT_EXC.
                                            recordLength = Byte.Parse(line.Substring(index, 2), System.Globalization.NumberStyles.HexNumber);
                                            index += 2;                                            

                                            try
                                            {
                                                loadOffset = UInt32.Parse(line.Substring(index, 4), System.Globalization.NumberStyles.HexNumber);
                                                index += 4;
                                                
                                                try
                                                {
                                                    // "00" is matched as text first; the parse handles
                                                    // every other type.
                                                    if (line.Substring(index, 2) == "00")
                                                    {
                                                        recordType = 0;
                                                    }
                                                    else
                                                    {
                                                        recordType = Byte.Parse(line.Substring(index, 2), System.Globalization.NumberStyles.HexNumber);
                                                    }
                                                    index += 2;

                                                    switch (recordType)
                                                    {
                                                        case 0:
                                                            {
                                                                byte chksum = 0;
                                                                chksum += recordLength;
                                                                chksum += (byte)(loadOffset & 0x00FF);
                                                                chksum += recordType;
                                                                int i = 0;

                                                                UInt32 lOff = loadOffset;
                                                                if (lOff == 0xBE00)
                                                                    lOff = loadOffset;

                                                                // Data before any type 04 record lies in the first
                                                                // 64K, so it opens segment 0 with base 0.
                                                                if (numberOfSegments < 0)
                                                                {
                                                                    numberOfSegments = 0;
                                                                    // 65536 and 0 act as sentinels, so the first stored
                                                                    // byte sets both bounds.
                                                                    DeviceBuffers.lowAddress[0] = 65536;
                                                                    DeviceBuffers.highAddress[0] = 0;
                                                                    DeviceBuffers.pageStorage[0] = 0;
                                                                }

                                                                // One iteration per data byte announced by the
                                                                // length field. If the line holds fewer data digits,
                                                                // Substring throws ArgumentOutOfRangeException,
                                                                // which the outer ArgumentException handler reports
                                                                // as ARG_EXC.
                                                                for (; (i < recordLength) && (!break_out_of_while_loop); i++)
                                                                {
                                                                    if (loadOffset < 0x10000)
                                                                    {

                                                                        string bLine = line.Substring(index, 2);
                                                                        // The low bound is compared with the record's start
                                                                        // address only, while the high bound is widened
                                                                        // again per byte below.
                                                                        if (lOff > DeviceBuffers.highAddress[numberOfSegments])
                                                                        {
                                                                            DeviceBuffers.highAddress[numberOfSegments] = lOff;
                                                                        }
                                                                        if (lOff < DeviceBuffers.lowAddress[numberOfSegments])
                                                                        {
                                                                            DeviceBuffers.lowAddress[numberOfSegments] = lOff;
                                                                        }
                                                                        dataByte = Byte.Parse(bLine, System.Globalization.NumberStyles.HexNumber);
                                                                        // Counts every data byte parsed, across all segments
                                                                        // and across earlier loads, since this method does
                                                                        // not reset it.
                                                                        numRawBytes++;
                                                                
                                                                        // The byte lands in the current segment at its
                                                                        // 16-bit offset within that segment; the segment
                                                                        // base is kept separately in pageStorage.
                                                                        DeviceBuffers.ProgramMemory[numberOfSegments, loadOffset + i] = dataByte;
                                                                        index += 2;
                                                                
                                                                        // The segment's high address is raised to this
                                                                        // byte's address when that is larger, so it ends
                                                                        // as the largest address seen.
                                                                        if (loadOffset + (UInt32)i > DeviceBuffers.highAddress[numberOfSegments])
                                                                        {
                                                                            DeviceBuffers.highAddress[numberOfSegments] = loadOffset + (UInt32)i;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        MessageBox.Show("ERROR - Buffer Overrun...0x" +
                                                                            (segAddress + loadOffset).ToString("X") + " is greater than 0x10000", "buffer overrun", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                    }
                                                                 }
                                                            }
                                                            break;
                                                        case 1:
                                                            // The end-of-file record closes the reader and stops
                                                            // parsing, so any lines after it are ignored.
                                                            break_out_of_while_loop = true;
                                                            fstreamRdr.Close();
                                                            break;
                                                        case 2:
                                                            // Extended segment address records are ignored, so
                                                            // data keeps the current segment and offset.
                                                            break;

                                                         case 4:
                                                             // Each type 04 record opens a new segment slot, even
                                                             // when it repeats an earlier base.
                                                             numberOfSegments++;
                                                             DeviceBuffers.lowAddress[numberOfSegments] = 65536;
                                                             DeviceBuffers.highAddress[numberOfSegments] = 0;

                                                             // The four hex digits after the type are the upper
                                                             // 16 bits of the address. For example
                                                             // ":020000040001F9" gives 0x0001 << 16 = 0x10000 as
                                                             // the segment base. This assigns the class field
                                                             // segAddress.
                                                             segAddress = Int64.Parse(line.Substring(index, 4), System.Globalization.NumberStyles.HexNumber);
                                                             segAddress <<= 16;
                                                             DeviceBuffers.pageStorage[numberOfSegments] = (UInt64)segAddress;
                                                             // The flat-buffer bounds are reset to their
                                                             // sentinels at each type 04 record; data records in
                                                             // this method update only the per-segment bounds.
                                                             lowestAddress = 65536;
                                                             highestAddress = 0;
                                                            break;
                                                        default:
                                                            break;
                                                    }
                                                }
                                                catch (FormatException formatex)
                                                {
                                                    break_out_of_while_loop = true;
                                                    fstreamRdr.Close();
                                                    MessageBox.Show("ERROR - record type Byte conversion: " + formatex.Message, "Format Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    retVal = enFirmwareLoadErrorCodes.FORMAT_EXC;
                                                }
                                                catch (OverflowException overflowex)
                                                {
                                                    break_out_of_while_loop = true;
                                                    fstreamRdr.Close();
                                                    MessageBox.Show("ERROR - record type Byte conversion: " + overflowex.Message, "Overflow Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    retVal = enFirmwareLoadErrorCodes.OVERFLOW_EXC;
                                                }

                                            }
                                            catch (FormatException formatex)
                                            {
                                                break_out_of_while_loop = true;
                                                fstreamRdr.Close();
                                                MessageBox.Show("ERROR - load offset UInt16 conversion: " + formatex.Message, "Format Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                retVal = enFirmwareLoadErrorCodes.FORMAT_EXC;
                                            }
                                            catch (OverflowException overflowex)
                                            {
                                                break_out_of_while_loop = true;
                                                fstreamRdr.Close();
                                                MessageBox.Show("ERROR - load offset UInt16 conversion: " + overflowex.Message, "Overflow Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                retVal = enFirmwareLoadErrorCodes.OVERFLOW_EXC;
                                            }
                                        }
                                        catch (FormatException formatex)
                                        {
                                            break_out_of_while_loop = true;
                                            fstreamRdr.Close();
                                            MessageBox.Show("ERROR - record length Byte conversion: " + formatex.Message, "Format Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            retVal = enFirmwareLoadErrorCodes.FORMAT_EXC;
                                        }
                                        catch (OverflowException overflowex)
                                        {
                                            break_out_of_while_loop = true;
                                            fstreamRdr.Close();
                                            MessageBox.Show("ERROR - record length Byte conversion: " + overflowex.Message, "Overflow Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            retVal = enFirmwareLoadErrorCodes.OVERFLOW_EXC;
                                        }
                                    }
                                }
                                catch (OutOfMemoryException oom_ex)
                                {
                                    break_out_of_while_loop = true;
                                    fstreamRdr.Close();
                                    MessageBox.Show("ERROR - ReadLine: " + oom_ex.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    retVal = enFirmwareLoadErrorCodes.OUT_OF_MEMORY;
                                }
                                catch (IOException genericIOex)
                                {
                                    break_out_of_while_loop = true;
                                    fstreamRdr.Close();
                                    MessageBox.Show("ERROR - ReadLine: " + genericIOex.Message, "IO Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    retVal = enFirmwareLoadErrorCodes.IO_EXC;
                                }
                            } while ((!break_out_of_while_loop) && (!fstreamRdr.EndOfStream));

                            if (enFirmwareLoadErrorCodes.NO_ERRORS == retVal)
                            {
                                vMainFrm.PostStatusOnSingleLine("Processing Complete..." + numRawBytes.ToString() + " Bytes Buffered\n");
                                vMainFrm.PostStatusOnSingleLine("Min Address: 0x" + lowestAddress.ToString("X") + "\n");
                                vMainFrm.PostStatusOnSingleLine("Max Address: 0x" + highestAddress.ToString("X") + "\n");
                            }
                        }
                    }
                }
                catch (ArgumentNullException FINull)
                {
                    MessageBox.Show("ERROR - FileInfo: " + FINull.Message, "Argument Null Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.ARG_NULL_EXC;
                }
                catch (System.Security.SecurityException fISSex)
                {
                    MessageBox.Show("ERROR = FileInfo" + fISSex.Message, "Generic Security Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.SECURITY_EXC;
                }
                catch (ArgumentException FIAex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIAex.Message, "Generic Argument Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.ARG_EXC;
                }
                catch (UnauthorizedAccessException FIUAex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIUAex.Message, "Unauthorized Access Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.UNAUTH_ACCESS;
                }
                catch (PathTooLongException FIPTLex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIPTLex.Message, "PathTooLong Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.PATH_TOO_LONG;
                }
                catch (NotSupportedException FINSex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FINSex.Message, "Not Supported Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.NOT_SUPPORTED;
                }
            }
            catch (ArgumentNullException argNullEx)
            {
                MessageBox.Show("ERROR - StreamReader: " + argNullEx.Message, "Argument Null Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.ARG_NULL_EXC;
            }
            catch (ArgumentException peac)
            {
                MessageBox.Show("ERROR - StreamReader: " + peac.Message, "Generic Argument Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.ARG_EXC;
            }
            catch (FileNotFoundException fnfo)
            {
                MessageBox.Show("ERROR - StreamReader: " + fnfo.Message, "File Not Found Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.FILE_NOT_FOUND;
            }
            catch (DirectoryNotFoundException dnfo)
            {
                MessageBox.Show("ERROR - StreamReader: " + dnfo.Message, "Directory Not Found Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.DIRECTORY_NOT_FOUND;
            }
            catch (IOException peio)
            {
                MessageBox.Show("ERROR - StreamReader: " + peio.Message, "Generic IO Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.IO_EXC;
            }

            if (fstreamRdr != null)
            {
                fstreamRdr.Close();
            }
            return retVal;
        }
        

        /// <summary>
        /// Parses an Intel HEX file into the flat fileBuffer. Data bytes are placed at the absolute
        /// address segAddress + offset + i. lowestAddress is lowered to each record's start
        /// address, and highestAddress is raised to the address of each stored byte. Only type 04
        /// changes the base; type 01 ends parsing and others are ignored. lowestAddress,
        /// highestAddress and numRawBytes are not reset at the start, so they include earlier
        /// loads.
        /// </summary>
        public enFirmwareLoadErrorCodes LoadIntelHexImage(string fileName)
        {
            StreamReader fstreamRdr = null;

            try
            {
                fstreamRdr = new System.IO.StreamReader(fileName);
                fstreamRdr.Close();
            }
            catch (Exception file_not_exists_ex)
            {
                // Do nothing. This ex would never occur as the file selected
                // using the open File dialog always exists. But we need to
                // catch it otherwise exception goes to debugger.
            }
            enFirmwareLoadErrorCodes retVal = enFirmwareLoadErrorCodes.NO_ERRORS;

            vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "Intel Hex Parser Started...\n", 0);
            try
            {
                fstreamRdr = new StreamReader(fileName);
                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    if (fi.Extension.ToUpper() != ".HEX")
                    {
						vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "Invalid File Extension - File extension must be \"HEX\"\n", 0);
                        MessageBox.Show("ERROR - File extension must be \"HEX\"", "Invalid File Extension", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        retVal = enFirmwareLoadErrorCodes.INVALID_EXT;
                    }
                    else
                    {
						vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "File: " + fileName.ToString() + " Successfully opened...\n", 0);

                        fileSize = fi.Length;
						vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "File is " + fileSize.ToString() + " Bytes in length...\n", 0);

                        if (fileSize > 0)
                        {
                            string line = null;
                            bool break_out_of_while_loop = false;
                            byte recordType = 0;
                            // These locals shadow nothing in the parse. segAddress here is a local
                            // starting at 0 for each call, separate from the class field used by
                            // LoadLargeIntelHexImage.
                            Int64 loadOffset = 0;
                            Int64 segAddress = 0;

                            
                            do
                            {
                                try
                                {
                                    byte recordLength = 0;
                                    int index = 0;
                                    line = fstreamRdr.ReadLine();
                                    if (line.Length == 0)
                                    {
                                        continue;
                                    }
                                    if (VerifyHexFileChecksum(line) == enFirmwareLoadErrorCodes.BAD_REC_CHECKSUM)
                                    {
                                        break_out_of_while_loop = true;
                                        fstreamRdr.Close();
                                        vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, "File is " + fileSize.ToString() + " Bytes in length...\n", 0);
                                        MessageBox.Show("ERROR - Invalid Hex File Record Checksum", "Invalid Record Checksum", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        retVal = enFirmwareLoadErrorCodes.BAD_REC_CHECKSUM;
                                    }
                                    else if (line[index] != ':')
                                    {
                                        break_out_of_while_loop = true;
                                        fstreamRdr.Close();
                                        MessageBox.Show("ERROR - Invalid record start character", "Invalid character", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        retVal = enFirmwareLoadErrorCodes.BAD_HEX_RECORD;
                                    }
                                    else
                                    {
                                        // move past start of line, ':'
                                        index++;
                                        try
                                        {
                                            recordLength = Byte.Parse(line.Substring(index, 2), System.Globalization.NumberStyles.HexNumber);
                                            index += 2;

                                            try
                                            {
                                                // Four hex digits, so 0 to 0xFFFF.
                                                loadOffset = Int64.Parse(line.Substring(index, 4), System.Globalization.NumberStyles.HexNumber);
                                                index += 4;

                                                try
                                                {
                                                    if (line.Substring(index, 2) == "00")
                                                    {
                                                        recordType = 0;
                                                    }
                                                    else 
                                                    {

                                                        recordType = Byte.Parse(line.Substring(index, 2), System.Globalization.NumberStyles.HexNumber);
                                                    }
                                                    index += 2;

                                                    switch (recordType)
                                                    {
                                                        case 0:
                                                            {
                                                                byte chksum = 0;
                                                                chksum += recordLength;
                                                                chksum += (byte)(loadOffset & 0x00FF);
                                                                chksum += recordType;
                                                                int i = 0;
                                                                // One iteration per byte announced in the length
                                                                // field; a short line throws from Substring and is
                                                                // reported as ARG_EXC by the outer handler.
                                                                for (; (i < recordLength) && (!break_out_of_while_loop); i++)
                                                                {
                                                                    Int64 line_address = segAddress + loadOffset;
                                                                    // The bound is tested against the record's start
                                                                    // address. Once a type 04 record sets a base of
                                                                    // 0x10000 or more, every later data record is
                                                                    // skipped without a message and without being
                                                                    // counted.
                                                                    if (segAddress + loadOffset < 65536)
                                                                    {
                                                                        string temp_line = line.Substring(index, 2);
                                                                        // The highest address is that of the last byte
                                                                        // stored, not the start of its record.
                                                                        if (line_address + i > highestAddress)
                                                                        {
                                                                            highestAddress = line_address + i;
                                                                        }
                                                                        // Only the record start is compared.
                                                                        // GetLowestAddress then rounds this value down to a
                                                                        // 64-byte boundary.
                                                                        if (line_address < lowestAddress)
                                                                        {
                                                                            lowestAddress = line_address;
                                                                        }
                                                                        // recordType is reused to hold each parsed data
                                                                        // byte; the next line parses its own type afresh
                                                                        // before the switch.
                                                                        recordType = Byte.Parse(temp_line, System.Globalization.NumberStyles.HexNumber);
                                                                        numRawBytes++;
                                                                        // Stored at the absolute address. For example, base
                                                                        // 0 and offset 0x0100 put byte 2 of the record at
                                                                        // fileBuffer[0x102].
                                                                        fileBuffer[segAddress + loadOffset + i] = recordType;
                                                                        index += 2;
                                                                    }
                                                                }
                                                            }
                                                            break;
                                                        case 1:
                                                            break_out_of_while_loop = true;
                                                            fstreamRdr.Close();
                                                            break;
                                                        case 2:
                                                            break;
                                                        case 4:
                                                            // Only the upper 16 bits are kept, shifted left by
                                                            // 16. Any nonzero value puts later data at or above
                                                            // 65536, outside the flat buffer.
                                                            segAddress = Int64.Parse(line.Substring(index, 4), System.Globalization.NumberStyles.HexNumber);
                                                            segAddress <<= 16;
                                                            break;
                                                        default:
                                                            break;
                                                    }
                                                }
                                                catch (FormatException formatex)
                                                {
                                                    break_out_of_while_loop = true;
                                                    fstreamRdr.Close();
                                                    MessageBox.Show("ERROR - record type Byte conversion: " + formatex.Message, "Format Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    retVal = enFirmwareLoadErrorCodes.FORMAT_EXC;
                                                }
                                                catch (OverflowException overflowex)
                                                {
                                                    break_out_of_while_loop = true;
                                                    fstreamRdr.Close();
                                                    MessageBox.Show("ERROR - record type Byte conversion: " + overflowex.Message, "Overflow Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    retVal = enFirmwareLoadErrorCodes.OVERFLOW_EXC;
                                                }

                                            }
                                            catch (FormatException formatex)
                                            {
                                                break_out_of_while_loop = true;
                                                fstreamRdr.Close();
                                                MessageBox.Show("ERROR - load offset UInt16 conversion: " + formatex.Message, "Format Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                retVal = enFirmwareLoadErrorCodes.FORMAT_EXC;
                                            }
                                            catch (OverflowException overflowex)
                                            {
                                                break_out_of_while_loop = true;
                                                fstreamRdr.Close();
                                                MessageBox.Show("ERROR - load offset UInt16 conversion: " + overflowex.Message, "Overflow Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                retVal = enFirmwareLoadErrorCodes.OVERFLOW_EXC;
                                            }
                                        }
                                        catch (FormatException formatex)
                                        {
                                            break_out_of_while_loop = true;
                                            fstreamRdr.Close();
                                            MessageBox.Show("ERROR - record length Byte conversion: " + formatex.Message, "Format Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            retVal = enFirmwareLoadErrorCodes.FORMAT_EXC;
                                        }
                                        catch (OverflowException overflowex)
                                        {
                                            break_out_of_while_loop = true;
                                            fstreamRdr.Close();
                                            MessageBox.Show("ERROR - record length Byte conversion: " + overflowex.Message, "Overflow Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            retVal = enFirmwareLoadErrorCodes.OVERFLOW_EXC;
                                        }
                                    }
                                }
                                catch (OutOfMemoryException oom_ex)
                                {
                                    break_out_of_while_loop = true;
                                    fstreamRdr.Close();
                                    MessageBox.Show("ERROR - ReadLine: " + oom_ex.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    retVal = enFirmwareLoadErrorCodes.OUT_OF_MEMORY;
                                }
                                catch (IOException genericIOex)
                                {
                                    break_out_of_while_loop = true;
                                    fstreamRdr.Close();
                                    MessageBox.Show("ERROR - ReadLine: " + genericIOex.Message, "IO Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    retVal = enFirmwareLoadErrorCodes.IO_EXC;
                                }
                            } while ((!break_out_of_while_loop) && (!fstreamRdr.EndOfStream));

                            if (enFirmwareLoadErrorCodes.NO_ERRORS == retVal)
                            {
                                // The bounds reported here include any carried over from earlier
                                // loads, because they are not reset at the start of this method.
                                vMainFrm.PostStatusOnSingleLine("Processing Complete..." + numRawBytes.ToString() + " Bytes Buffered\n");
                                vMainFrm.PostStatusOnSingleLine("Min Address: 0x" + lowestAddress.ToString("X") + "\n");
                                vMainFrm.PostStatusOnSingleLine("Max Address: 0x" + highestAddress.ToString("X") + "\n");
                            }
                        }
                    }
                }
                catch (ArgumentNullException FINull)
                {
                    MessageBox.Show("ERROR - FileInfo: " + FINull.Message, "Argument Null Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.ARG_NULL_EXC;
                }
                catch (System.Security.SecurityException fISSex)
                {
                    MessageBox.Show("ERROR = FileInfo" + fISSex.Message, "Generic Security Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.SECURITY_EXC;
                }
                catch (ArgumentException FIAex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIAex.Message, "Generic Argument Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.ARG_EXC;
                }
                catch (UnauthorizedAccessException FIUAex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIUAex.Message, "Unauthorized Access Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.UNAUTH_ACCESS;
                }
                catch (PathTooLongException FIPTLex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FIPTLex.Message, "PathTooLong Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.PATH_TOO_LONG;
                }
                catch (NotSupportedException FINSex)
                {
                    MessageBox.Show("ERROR = FileInfo" + FINSex.Message, "Not Supported Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = enFirmwareLoadErrorCodes.NOT_SUPPORTED;
                }
            }
            catch (ArgumentNullException argNullEx)
            {
                MessageBox.Show("ERROR - StreamReader: " + argNullEx.Message, "Argument Null Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.ARG_NULL_EXC;
            }
            catch (ArgumentException peac)
            {
                MessageBox.Show("ERROR - StreamReader: " + peac.Message, "Generic Argument Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.ARG_EXC;
            }
            catch (FileNotFoundException fnfo)
            {
                MessageBox.Show("ERROR - StreamReader: " + fnfo.Message, "File Not Found Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.FILE_NOT_FOUND;
            }
            catch (DirectoryNotFoundException dnfo)
            {
                MessageBox.Show("ERROR - StreamReader: " + dnfo.Message, "Directory Not Found Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.DIRECTORY_NOT_FOUND;
            }
            catch (IOException peio)
            {
                MessageBox.Show("ERROR - StreamReader: " + peio.Message, "Generic IO Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = enFirmwareLoadErrorCodes.IO_EXC;
            }

            if (fstreamRdr != null)
            {
                fstreamRdr.Close();
            }
            return retVal;
        }

        public int LoadMotorolaSRecordImage(string fileName)
        {
            Int32 retVal = 0;

            return retVal;
        }
        #endregion

        #region class properties
        //--------------------------------------------------------------------------
        // Property	: ClearFilePath
        // Purpose	: Gets/sets the location of the "clear.inc" file
        //--------------------------------------------------------------------------
        string m_strClearFilePath = string.Empty;
        /// <summary>
        /// A stored path with no other use in this class.
        /// </summary>
        public string ClearFilePath
        {
            get { return m_strClearFilePath; }
            set { m_strClearFilePath = value; }
        }

        string m_strEraseFilePath = string.Empty;
        public string EraseFilePath
        {
            get { return m_strEraseFilePath; }
            set { m_strEraseFilePath = value; }
        }

        string m_strProgramFilePath = string.Empty;
        public string ProgramFilePath
        {
            get { return m_strProgramFilePath; }
            set { m_strProgramFilePath = value; }
        }

        //--------------------------------------------------------------------------
        // Property	: FileSize
        // Purpose	: Returns the size of the image loaded into internal buffer
        //--------------------------------------------------------------------------
        public Int64 FileSize { get { return (numRawBytes); } }
        #endregion

        #region class private member variables

        /// <summary>
        /// The on-disk length of the last HEX or DCF file opened, set from FileInfo before parsing.
        /// </summary>
        private Int64 fileSize = 0;
        /// <summary>
        /// The lowest stored address in fileBuffer. 65536 means nothing has been stored since
        /// construction or since the last type 04 record in LoadLargeIntelHexImage.
        /// </summary>
        private Int64 lowestAddress = 65536;
        /// <summary>
        /// The address of the highest byte stored in fileBuffer by LoadIntelHexImage; 0 until then.
        /// </summary>
        private Int64 highestAddress = 0;
        /// <summary>
        /// Written only by type 04 records in LoadLargeIntelHexImage and read there;
        /// LoadIntelHexImage uses its own local of the same name.
        /// </summary>
        private Int64 segAddress = -1;
        /// <summary>
        /// Its meaning depends on the last loader. Intel HEX loaders add the data bytes parsed, the
        /// TI loader sets the trimmed byte size, and AlogrithmImageLoad sets the bytes stored.
        /// </summary>
        private Int64 numRawBytes = 0;
        /// <summary>
        /// Receives the failure text from the TI, word-list and listing paths; the HEX and DCF
        /// loaders use message boxes instead.
        /// </summary>
        private string m_strErrorMessage = string.Empty;


        #endregion

        #region class public member functions
        //--------------------------------------------------------------------------
        // Function	: GetFileSize
        // Purpose	: Gets the number of bytes in internal file data buffer
        // In       : None
        // Out      : "Unsigned double int" amount of file raw data buffered
        //--------------------------------------------------------------------------
        public Int64 GetFileSize()
        {
            // Returns the same value as the FileSize property.
            return (numRawBytes);
        }

        //--------------------------------------------------------------------------
        // Function	: getLowestAddress
        // Purpose	: Gets the lowest address for data stored in the image
        // In       : None
        // Out      : value of the lowest address in the hex file parsed
        //--------------------------------------------------------------------------
        public Int64 GetLowestAddress()
        {
            // Clears the low six bits, rounding down to a multiple of 64: 0x1234 becomes 0x1200.
            // The sentinel 65536 (0x10000) is returned unchanged.
            return (lowestAddress & ~0x3FL);
        }

        //--------------------------------------------------------------------------
        // Function	: getHighestAddress
        // Purpose	: Gets the highest address for data stored in the image
        // In       : None
        // Out      : value of the highest address in the hex file parsed
        //--------------------------------------------------------------------------
        public Int64 GetHighestAddress()
        {
            // Returned exactly, without rounding, unlike the lowest address.
            return highestAddress;
        }

        public UInt32 GetDcfSize()
        {
            // The number of DcfData entries filled, counted across every DCF load since
            // construction.
            return NumberOfMsgs;
        }

        public UInt32 GetDcfEndSize()
        {
            // The number of DcfEnd copies made, also counted across loads.
            return NumberOfEnd;
        }

        public byte GetByte(Int64 index)
        {
            // Reads fileBuffer by raw index; anything outside 0 to 65535 throws
            // IndexOutOfRangeException.
            return (byte)(fileBuffer[index]);
        }

        public Int64 GetLowestSegAddress(UInt32 index)
        {
            // Segment numbers start at 0, in the order their type 04 records appeared.
            return (Int64)DeviceBuffers.lowAddress[index];
        }
        public Int64 GethighestSegAddress(UInt32 index)
        {
            // The highest offset stored within that segment, not an absolute address.
            return (Int64)DeviceBuffers.highAddress[index];
        }
        public Int64 GetsegmentAddress(UInt32 index)
        {
            // The segment base from its type 04 record, already shifted left by 16; adding an
            // offset gives the absolute address.
            return (Int64)DeviceBuffers.pageStorage[index];
        }
        public int GetNumberofSegments()
        {
            // Returns the index of the last segment, not the count. It is -1 when nothing was
            // loaded, 0 for one segment, and 1 after two type 04 records, so loops should run to
            // this value inclusive.
            return (int)numberOfSegments;
        }

        public byte GetProgramMemory(int seg, UInt32 offset)
        {
            // Reads a byte from the shared static DeviceBuffers, so it reflects the most recent
            // LoadLargeIntelHexImage call made by any instance.
            return (byte)DeviceBuffers.ProgramMemory[seg, offset];
        }
        #endregion

    }
}
