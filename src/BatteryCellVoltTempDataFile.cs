/*
 * Writes a comma-separated text log of battery readings, one timestamped row per sample.
 * InitializeBatteryDataFileForWriting creates or overwrites the file named by
 * BatteryCellInfoFileName, writes a single header row and closes the file again. OpenFileStream
 * then reopens the same file for appending, AddDataRecord writes rows through the shared
 * StreamWriter field, and CloseFileStream closes it. AddDataRecord therefore only works between
 * OpenFileStream and CloseFileStream. The other methods report failure by returning false and
 * leaving the reason in GetErrorCode, but AddDataRecord catches nothing.
 */
namespace SelveTec
{
    using System;
    using System.IO;

    class BatteryCellVoltTempDataFile
    {
        private string m_strFileName = string.Empty;
        private double m_dblMinCellVoltage = 0.0;
        private double m_dblMaxCellVoltage = 0.0;
        /// <summary>
        /// Shared by every writing method. It stays null until InitializeBatteryDataFileForWriting
        /// or OpenFileStream assigns it.
        /// </summary>
        private StreamWriter wtrFile = null;
        /// <summary>
        /// Set when the header is written. It is the source of GetDateTimeString, not of the
        /// per-row timestamps.
        /// </summary>
        private DateTime BatCellVoltTempDateTime = DateTime.Now;
        private string m_strErrorCode = string.Empty;
        /// <summary>
        /// Holds the first entry of GetDateTimeFormats for the header time. The list depends on the
        /// current culture, so the text varies by machine.
        /// </summary>
        private string m_strDateTimeString = string.Empty;
        /// <summary>
        /// There are 69 column names: 40 cells at 0–39, then four boards with HiVolt, HiCell,
        /// LoVolt and LoCell each (40–55), then four boards with three temperatures each (56–67),
        /// and Charge Current at 68. Rows line up with these only when the caller passes 69 values
        /// in this order.
        /// </summary>
        private string[] Headers = new string[] { "Cell1",     //0
                                                "Cell2",      //1
                                                "Cell3",      //2
                                                "Cell4",      //3
                                                "Cell5",      //4
                                                "Cell6",      //5
                                                "Cell7",      //6
                                                "Cell8",      //7
                                                "Cell9",      //8
                                                "Cell10",     //9
                                                "Cell11",     //10
                                                "Cell12",     //11
                                                "Cell13",     //12
                                                "Cell14",     //13
                                                "Cell15",     //14
                                                "Cell16",     //15
                                                "Cell17",     //16
                                                "Cell18",     //17
                                                "Cell19",     //18
                                                "Cell20",     //19
                                                "Cell21",     //20
                                                "Cell22",     //21
                                                "Cell23",     //22
                                                "Cell24",     //23
                                                "Cell25",     //24
                                                "Cell26",     //25
                                                "Cell27",     //26
                                                "Cell28",     //27
                                                "Cell29",     //28
                                                "Cell30",     //29
                                                "Cell31",     //30
                                                "Cell32",     //31
                                                "Cell33",     //32
                                                "Cell34",     //33
                                                "Cell35",     //34
                                                "Cell36",     //35
                                                "Cell37",     //36
                                                "Cell38",     //37
                                                "Cell39",     //38
                                                "Cell40",     //39
                                                "Bd0HiVolt",  //40
                                                "Bd0HiCell",  //41
                                                "Bd0LoVolt",  //42
                                                "Bd0LoCell",  //43
                                                "Bd1HiVolt",  //44
                                                "Bd1HiCell",  //45
                                                "Bd1LoVolt",  //46
                                                "Bd1LoCell",  //47
                                                "Bd2HiVolt",  //48
                                                "Bd2HiCell",  //49
                                                "Bd2LoVolt",  //50 
                                                "Bd2LoCell",  //51
                                                "Bd3HiVolt",  //52
                                                "Bd3HiCell",  //53
                                                "Bd3LoVolt",  //54
                                                "Bd3LoCell",  //55
                                                "Bd0HiTemp",  //56
                                                "Bd0LoTemp",  //57
                                                "Bd0AmbTemp", //58
                                                "Bd1HiTemp",  //59
                                                "Bd1LoTemp",  //60 
                                                "Bd1AmbTemp", //61
                                                "Bd2HiTemp", //62
                                                "Bd2LoTemp", //63
                                                "Bd2AmbTemp", //64
                                                "Bd3HiTemp", //65
                                                "Bd3LoTemp", //66
                                                "Bd3AmbTemp", //67
                                                "Charge Current"};
        public string BatteryCellInfoFileName
        {
            get
            {
                return m_strFileName;
            }
            set
            {
                m_strFileName = value;
            }
        }
        public double MaximumCellVoltage
        {
            get
            {
                return m_dblMaxCellVoltage;
            }
            set
            {
                m_dblMaxCellVoltage = value;
            }
        }
        public double MinimumCellVoltage
        {
            get
            {
                return m_dblMinCellVoltage;
            }
            set
            {
                m_dblMinCellVoltage = value;
            }
        }
        public string GetErrorCode
        {
            get
            {
                return m_strErrorCode;
            }
        }
        public string GetDateTimeString
        {
            get
            {
                return m_strDateTimeString;
            }
        }
        /// <summary>
        /// Only a null name is rejected up front. Any other problem is caught at one of three
        /// stages (FileInfo, opening, flushing), and each stage has its own error text.
        /// </summary>
        public bool InitializeBatteryDataFileForWriting()
        {
            if (m_strFileName == null)
            {
                m_strErrorCode = "File Name string is null";
                return false;
            }
            FileInfo fi;
            // The FileInfo object is built only so that a malformed path fails here with its own
            // message, before any file is touched.
            try { fi = new FileInfo(m_strFileName); }
            catch (SystemException e) {m_strErrorCode = "InitializeDataFile:FileInfoError: " + e.Message; return false; }

            // Passing false to the constructor truncates an existing file, so every call starts a
            // fresh log and discards earlier rows.
            try{ wtrFile = new StreamWriter(m_strFileName, false); wtrFile.AutoFlush = true; }
            catch(SystemException e){ m_strErrorCode = "Initialize Data File: new StreamWriter Error: " + e.Message; return false; }

            try { wtrFile.Flush(); }
            catch (SystemException e) { m_strErrorCode = "Initialize Data File: StreamWriter Flush Error: " + e.Message; return false; }

            BatCellVoltTempDateTime = DateTime.Now;
            string[] des = BatCellVoltTempDateTime.GetDateTimeFormats();
            m_strDateTimeString = des[0];
            int len = Headers.Length;
            try 
            {
                // The timestamp column is padded to 25 characters and each header to 12. PadLeft
                // never truncates, so "Charge Current" (14 characters) stays 14 wide, one example
                // of a header wider than its data column.
                wtrFile.Write("TimeStamp".PadLeft(25, ' ')); wtrFile.Write(",");
                for (int i = 0; i < len; i++)
                {
                    wtrFile.Write(Headers[i].PadLeft(12, ' '));
                    // Leaves out the comma after the last column, so a header row has exactly 70
                    // fields.
                    if (i < len - 1)
                    {
                        wtrFile.Write(",");
                    }
                }
                wtrFile.WriteLine();
            }
            catch(Exception e)
            {
                m_strErrorCode = "Header Write Error: " + e.Message;
                // The writer is closed on both the failure and success paths, so OpenFileStream
                // must be called before any AddDataRecord.
                wtrFile.Close();
                return false;
            }
            wtrFile.Close();
            return true;
        }
        /// <summary>
        /// Append mode (true) keeps the header row written by InitializeBatteryDataFileForWriting.
        /// </summary>
        public bool OpenFileStream()
        {
            try { wtrFile = new StreamWriter(m_strFileName, true); wtrFile.AutoFlush = true; }
            catch (SystemException e) { m_strErrorCode = "Initialize Data File: new StreamWriter Error: " + e.Message; return false; }
            return true;
        }
        public bool CloseFileStream()
        {
            // If no writer was ever opened, the NullReferenceException is caught here and reported
            // as a close error with a false return.
            try { wtrFile.Close(); }
            catch(Exception e) { m_strErrorCode = "File Close Error: " + e.Message; return false; }
            return true;
        }
        /// <summary>
        /// Returns true whenever it returns at all. A null array, or a writer that is closed or
        /// null, throws to the caller instead. An empty array writes just the timestamp followed by
        /// a trailing comma.
        /// </summary>
        public bool AddDataRecord(double[] doubleArray)
        {
            int Headerlen = doubleArray.Length;
            // The "G" format follows the current culture, whereas the values below use the
            // invariant culture. A culture whose date text contains a comma would therefore add
            // extra fields.
            wtrFile.Write((DateTime.Now.ToString("G")).PadLeft(25,' '));
            wtrFile.Write(",");
            for (int h = 0; h < Headerlen; h++)
            {
                // The invariant culture keeps '.' as the decimal point, so commas only ever
                // separate fields. For example, 3.14159 becomes "3.142" and is padded to 12
                // characters.
                string strValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}", doubleArray[h]);
                wtrFile.Write(strValue.PadLeft(12,' '));
                if (h < Headerlen - 1)
                {
                    wtrFile.Write(",");
                }
            }
            wtrFile.WriteLine();
            return true;
        }
    }//CellVoltTempDataFile Class.
}//namespace.
