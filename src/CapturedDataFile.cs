using System;
using System.Collections.Generic;
using System.IO;
using ZedGraph;
using System.Text;

namespace SelveTec
{
    /// <summary>
    /// Writes a header block (time stamp, bike model, file version, comments, sampling period,
    /// column count, header and unit lines) followed by data lines, and reads the same layout back
    /// into one RollingPointPairList per column.
    /// </summary>
    public class CapturedDataFile
    {
        private DateTime CapturedateTime = DateTime.Now;
              #region  private member variables
        private string m_strDateTimeString = null;
        private SingleBikePGNChart m_pgnChartForDataFileParsingID = null;
        private string m_strComments = null;
        private string m_strErrorCode = null;
        private String[] m_strDataHeaders = null; // array of pointers to header labels
        private String[] m_strDataUnits = null; // array of pointer sto units for each column
        // this is a list of PointPair objects, each capturing the data for one column of numeric data
        private RollingPointPairList[] m_pplObjects = null;
        private int m_iNumberOfColumns = -1;
        private long m_lNumRows = -1;
        private int m_iSamplingPeriod = -1;
        private String m_strFileName = null;
        private StreamWriter wtrFile = null;
        private StreamReader rdrFile = null;
        /// <summary>
        /// Flat store for every parsed value in row-major order; 300000 doubles is the hard ceiling
        /// for rows times columns on one read.
        /// </summary>
        private double[] m_dblpackedBuffer = null;
        private int m_iCommentLength = -1;
        ZedGraphPlottingData m_plotDataObject = null; 
        private string m_strBikeModelID = null;
        private string m_strFileVersion = null;
        
        #endregion

        public CapturedDataFile()
        {
           
            m_iNumberOfColumns = 0;

            //initialize list of pointers to stringts that holds column headers
            m_strDataHeaders = new string[60];

            m_strDataUnits = new string[60]; // list of units for each column of data

            m_strErrorCode = null; // initialize the error code to null
            m_strComments = null;
            m_strFileName = null;
            wtrFile = null;
            rdrFile = null;
            m_lNumRows = 0;
            m_strDateTimeString = null;
            m_iCommentLength = 0;
            
           // 10 minutes worth of sampled data(300k/5pts/s)
            m_dblpackedBuffer = new double[300000];
            m_dblpackedBuffer.Initialize();
          
        }
        ~CapturedDataFile()
        { }
        
        /// <summary>
        /// Creates or overwrites the file and writes the header block. When bCloseFileFlag is false
        /// the writer stays open with AutoFlush set, ready for CopyRowsToDataFile.
        /// </summary>
        public bool InitializeDataFileForWriting(bool bCloseFileFlag)
        {
            // A second call on the same object is refused, because wtrFile is never reset to null,
            // even after a close.
            if (wtrFile != null) // file write stream has already been initialized
            {
                m_strErrorCode = "File stream already initialized";
                return false;
            }
            if (m_strFileName == null)
            {
                m_strErrorCode = "File Name string is null";
                return false;
            }

            FileInfo fInfoObj;

            try
            {
                // Only checks that the path is well formed; the FileInfo object itself is not used
                // afterwards.
                fInfoObj = new System.IO.FileInfo(m_strFileName);
            }
            catch (System.SystemException eFileInfoObjErr)
            {
                m_strErrorCode = "InitializeDataFile:FileInfoError: " + eFileInfoObjErr.Message;
                return false;
            }

            try
            {
                wtrFile = new StreamWriter(m_strFileName, false);
                // we want to save the file as soon as we add new data!
                wtrFile.AutoFlush = true;
            }
            catch (System.SystemException eWtrErr)
            {
                m_strErrorCode = "Initialize Data File: new StreamWriter Error: " + eWtrErr.Message;
                return false;
            }

            try
            {
                wtrFile.Flush();
            }
            catch (System.SystemException eWtrFlushErr)
            {
                m_strErrorCode = "Initialize Data File: StreamWriter Flush Error: " + eWtrFlushErr.Message;
                return false;
            }

            // get current time and date and write to file
            CapturedateTime = System.DateTime.Now;
            string[] mydatetimeStrings = CapturedateTime.GetDateTimeFormats();
            // The first format returned by GetDateTimeFormats depends on the current culture, so
            // the stamp text varies between machines. The reader takes it back as plain text and
            // never parses it.
            m_strDateTimeString = mydatetimeStrings[0];
            wtrFile.Write("Time Stamp: ");
            wtrFile.WriteLine(m_strDateTimeString);

            // This only catches an empty string. A null model ID passes the check and is written
            // as an empty value. Both checks sit after the time stamp is written, so a failure
            // here leaves a partial file and an open writer.
            if (m_strBikeModelID == string.Empty)
            {
                m_strErrorCode = "No BikeModelID Specified";
                return false;
            }
            wtrFile.Write("BikeModelID:");
            wtrFile.WriteLine(m_strBikeModelID);

            if (m_strFileVersion == string.Empty)
            {
                m_strErrorCode = "No file Version Specified";
                return false;
            }
            wtrFile.Write("FileVersion:");
            wtrFile.WriteLine(m_strFileVersion);

            // Only null gets the default. An empty comment set through the Comments property is
            // written as 512 NUL characters.
            if ((m_strComments == null) ) // null comment string
            {
                m_strComments = "No Comment"; // provide default comment string
                m_iCommentLength = "No Comment".Length;
            }
            // The comment field is always written as exactly 512 characters: longer comments are
            // cut off and shorter ones are padded with NUL characters. The reader depends on this,
            // because it reads back exactly 512 characters after the "Comments:" line.
            char[] cCommentBuf = new char[512];
            wtrFile.WriteLine("Comments:");
            m_strComments.CopyTo(0, cCommentBuf, 0, Math.Min(m_strComments.Length, cCommentBuf.Length));
            wtrFile.Write(cCommentBuf);




            // WriteLine adds its own newline after "\n\r\n\r", so this ends the comment block with
            // several line breaks. The reader skips these while it looks for the next marker.
            wtrFile.WriteLine("\n\r\n\r"); // add some space for legibility
            wtrFile.Write("Sampling Period: ");
            wtrFile.WriteLine(m_iSamplingPeriod.ToString());

            wtrFile.Write("Number Of Columns: ");
            wtrFile.WriteLine(m_iNumberOfColumns.ToString());
            // create header columns and put in file

            int cnt;
            // Headers and units are comma separated, while data rows written by callers must be
            // semicolon separated, because that is what ReadBufferFullOfData splits on.
            for (cnt = 0; cnt < m_iNumberOfColumns; ++cnt)
            {
                wtrFile.Write(m_strDataHeaders[cnt]);
                if (cnt < m_iNumberOfColumns - 1) // if not last column, separate with comma
                {
                    wtrFile.Write(",");
                }
            }
            // A bare "\n" ends the line rather than WriteLine's "\r\n"; ReadLine accepts either.
            wtrFile.Write("\n"); // end header line and cursor to next line

            // write out the units for each column
            for (cnt = 0; cnt < m_iNumberOfColumns; ++cnt)
            {
                wtrFile.Write(m_strDataUnits[cnt]);
                if (cnt < m_iNumberOfColumns - 1) // if not last column, separate with comma
                {
                    wtrFile.Write(",");
                }
            }
            wtrFile.Write("\n"); // end units line and cursor to next line

            if (bCloseFileFlag) // if we need to close the file after initialization
            {


                try
                {
                    wtrFile.Close();
                }
                catch (System.SystemException eWtrCloseErr)
                {
                    m_strErrorCode = "Initialize Data File: File Close Error: " + eWtrCloseErr.Message;
                    return false;
                }

            }



            return true;


        }

        //Description: This function initializes the datafile as a streamwriter object and appends data to the end
        //             of the file until the data capture session is complete! Partner function to InitializeDataFileForWriting above
		//Parameters: true if success, false otherwise
        public bool OpenDataFile()
        {
            if (wtrFile == null)
            {
                m_strErrorCode = "Open Data File: Stream not initialized";
                return false;
            }

            try
            {
                wtrFile = new StreamWriter(m_strFileName, true);
            }
            catch (System.SystemException eWtrErr)
            {
                m_strErrorCode = "OpenDataFile: new StreamWriter Error: " + eWtrErr.Message;
                return false;
            }
            return true;

        }

        //Description: Copies data stored in the video RAM bufer to the  file.
        //             Datapoints are assumed to be saved as double precision floats
        //
        //Parameters: strData - address of string containing data sampled from the NHA buffer,
        //            numRows - the number of Rows transferred and the number of doubles
        //
        //Return: Returns True when success, false otherwise    
        public bool CopyRowsToDataFile(string strData, int numRows) 
        {

            // write the data 

            try
            {

                wtrFile.WriteLine(strData);

                    m_lNumRows += (long)numRows;
            }
            catch (SystemException ceexcept)
            {
                m_strErrorCode = "CopyRowsToDataFile: " + ceexcept.Message;
                return false;

            }
          
            m_strErrorCode = "No Errors";
            return true;
        }


        public bool CloseDataFile()
        {
            if (wtrFile == null)
            {
                m_strErrorCode = "CloseDataFile: StreamWriter file object not initialized";
                return false;
            }

            try
            {

                wtrFile.Close();

            }

            catch (System.SystemException eWtrCloseErr)
            {

                m_strErrorCode = "Close Data File: " + eWtrCloseErr.Message;

                return false;

            }


            return true;
        }

        // read from file until the marker is encountered. A check here would be to see if the file doesn't have the 
        // marker and hadn't read anything and the end of file has been encountered.
        private bool GetLineItem(string strMarker, out string strValue) 
        {
            string strLine = null;
            bool bfound = false;
            do
            {

                try
                {
                     strLine = rdrFile.ReadLine();
                }
                catch (SystemException rdrerr)
                {
                    m_strErrorCode = "ReadBufferFullOfData: StreamReader Time Stamp Readline error: " + rdrerr.Message;
                    rdrFile.Close();
                    strValue = string.Empty;
                    return false;
                }

                // ReadLine returns null at end of stream. The loop stops on EndOfStream first, so
                // null is only reached on a file that is already empty.
                if (strLine.Contains(strMarker))
                {
                    bfound = true;
                }


            } while ( (!rdrFile.EndOfStream) && (!bfound));

            if (!bfound)
            {
                m_strErrorCode = "ReadBufferFullOfData: No Time Stamp Marker Found...Illegal File";
                rdrFile.Close();
                strValue = string.Empty;
                return false;
            }

            // The StringBuilder is used only for its Length, which equals strMarker.Length. For
            // example, "Sampling Period: 50" gives "50" after the trim.
            StringBuilder strb = new StringBuilder(strMarker);
            strValue = strLine.Substring(strb.Length);
            strValue = strValue.Trim(); // strip off white space

            return true;

        }

         //much of the code in this function is related to parsing the input file and assuring that the correct data
        // is found in the file
        // a critical part of the data we need to extract from the file is the number of columns of data
        // and the rows.
        //Description: This function reads data from a csv file, including the headers and stores this information
        // as PointPairList objects that then can be used to put slider bars into the selected
        // PGN charts on screen and/or indication charts on screen
        //
        //Precondition: Before using this function the calling function must set the FileName property
        //              to point to the file to be read from. Then the calling function uses the RowsOfData parameter in a return call to initialize the
        // display to show only so many rows of data, and the calling function uses
        // the ZedGraphPlottingData ObjectIndex to identify which of multiple possible ZedGraphPlottingData
        // objects need to be read in
        //Postcondition: The calling function may then use the ColumnsOfData and NumberOfRows properties to obtain how much data 
        // has been read into the PointPairList objects. The PointPairList objects themselves can be extracted using the 
        // DataPPLists property. Additionally, the calling function can extract the Headers and the Units of the
        // data that has been read in.  THe calling function can display the comments if necessary and must send the
        // data directly to the plotting charts so that a file format conflict can be avoided.
        //
        // Data Format: The data is stored in multiple lines of ascending time, each as an array. Each array field is 
        //               delimited with a semicolon. The maximum number of fields in this implementation is 59 plus the 
        //               logical comma field in field 0.
        public bool ReadBufferFullOfData(ref int RowsOfData) 
        {
            if (m_strFileName == null)
            {
                m_strErrorCode = "ReadBufferFullOfData: Null FileName";
                return false;
            }

            FileInfo FInfoObj = null;

            try
            {
                FInfoObj = new System.IO.FileInfo(m_strFileName); // open file for read
            }
            catch (SystemException e)
            {

                m_strErrorCode = "ReadBufferFullOfData: FileInfo Error: " + e.Message;
                return false;
            }


            // verify that the file exists and the proper extension exists for this file
            if (!FInfoObj.Exists)
            {
                m_strErrorCode = "ReadBufferFullOfData: File: [" + m_strFileName + "] doesn't exist";
                return false;
            }
            // The extension check is exact and case sensitive: ".DAT" is rejected.
            if (FInfoObj.Extension != ".dat")
            {
                m_strErrorCode = "ReadBufferFullOfData: Illegal File Extension";
                return false;

            }

            // open file for read

            try
            {

                rdrFile = new StreamReader(m_strFileName);

            }
            catch (SystemException eRDRErr)
            {

                m_strErrorCode = "ReadBufferFullOfData: Instantiate StreadReader Error" + eRDRErr.Message;

                return false;

            }


            string strLine = string.Empty;

            // The markers must be found in the order they are written: a search only moves forward
            // and never rewinds.
            if (!GetLineItem("Time Stamp:", out strLine))
            {
                return false;
            }
            m_strDateTimeString = strLine; // we should have correct timestamp extracted

            // trying to determine whether the bikemodelID has changed parse file accordingly before
            // loading data in....

            if (!GetLineItem("BikeModelID:",out strLine))
            {
                return false;
            }
            m_strBikeModelID = strLine;

            if (!GetLineItem("FileVersion:", out strLine))
            {
                return false;
            }
            m_strFileVersion = strLine;

            // this section of code seeks to find the marker phrase for the comments and read the comments 
            // back in from the file.
            // when that is done, the variable strLine should contain the mark phrase of Comments:

            bool bfound = false;
            string strline = string.Empty;
            do
            {

                try
                {
                    strline = rdrFile.ReadLine();
                }
                catch (SystemException rdrerr)
                {
                    m_strErrorCode = "ReadBufferFullOfData: BaseStream Seek Error: " + rdrerr.Message;
                    rdrFile.Close();
                    return false;
                }

                if (strline.Contains("Comments:"))
                {
                    bfound = true;
                }


            } while ( (!rdrFile.EndOfStream) && (!bfound));

            if (!bfound)
            {
                m_strErrorCode = "ReadBufferFullOfData:Unable to locate Comments Marker";
                rdrFile.Close();
                return false;
            }
            else // we must have found the MarkerStr so we need to skip over the MarkerStr and any whitespace...
            // but first reset the comments string and comment length
            {
                m_strComments = null;
                // Set to 512 to match the fixed-width comment field written by
                // InitializeDataFileForWriting, which makes the following size check always false.
                m_iCommentLength = 512;

                if (m_iCommentLength > 512)
                {
                    m_strErrorCode = "ReadBufferFullOfData: Comment is too long to fit into extraction buffer";
                    rdrFile.Close();
                    return false;
                }

                // read comments and then get rid of the 
                char[] cCommentsBuf = new char[512];
                // This read starts on the line after "Comments:" and takes 512 characters, which
                // is the NUL-padded field. Trailing NUL characters stay in m_strComments. A single
                // Read call may return fewer characters than asked, and the unfilled part of the
                // buffer stays as zeros.
                rdrFile.Read(cCommentsBuf, 0, m_iCommentLength);

                StringBuilder pStrCmnts = new StringBuilder();
                pStrCmnts.Append(cCommentsBuf, 0, m_iCommentLength);

                m_strComments = pStrCmnts.ToString();


            } // we should now have comments read in in a correct way


            // must now find the sampling period
            if (!GetLineItem("Sampling Period:", out strLine))
            {
                return false;
            }

            try
            {

                // This parse fails unless the value is a plain integer; the text is already
                // trimmed.
                m_iSamplingPeriod = Int32.Parse(strLine);
            }
            catch (System.SystemException eParseErr)
            {
                m_strErrorCode = "ReadBufferFullOfData: Unable to parse the sampling period: " + eParseErr.Message;
                rdrFile.Close();
                return false;
            }

            // we have now digressed from the criteria. Because we can't easily place
            // the cursor back where we need to, I've written the code in such a way that
            // the number of columns in the file is captured straight from the file. The header
            // information is then checked against the read in number of columns value within this code

            StringBuilder pstrbld = new StringBuilder();

            pstrbld.Remove(0, pstrbld.Length); // get rid of existing stuff to start with

            bfound = false;
            do
            {

                try
                {
                    strline = rdrFile.ReadLine();
                }
                catch (SystemException rdrerr)
                {
                    m_strErrorCode = "ReadBufferFullOfData: ReadLine parse of NumberOfColumns: " + rdrerr.Message;
                    rdrFile.Close();
                    return false;
                }

                if (strline.Contains("Number Of Columns:"))
                {
                    bfound = true;
                }


            } while ((!rdrFile.EndOfStream) && (!bfound));

            if (!bfound)
            {
                m_strErrorCode = "ReadBufferFullOfData: Unable to to locate number of columns marker in stream";
                rdrFile.Close();

                return false;
            }

            // found the Number Of Columns marker in the line
            pstrbld = new StringBuilder("Number Of Columns:");

            try
            {
                // take out white space
                m_iNumberOfColumns = Int32.Parse(strline.Substring(pstrbld.Length));

            }
            catch (System.SystemException eParseNumColsErr)
            {
                m_strErrorCode = "ReadBufferFullOfData: Unable to parse number of columns: " + eParseNumColsErr.Message;
                rdrFile.Close();
                return false;

            }


            // read the header line, parse the data accordingly, then read the data units line, parse that data accordingly and then
            // map the variable number of rows into PointPair objects

            try
            {
                strline = rdrFile.ReadLine(); // read first header line (header names)
            }
            catch (SystemException rdrerr)
            {
                m_strErrorCode = "ReadBufferFullOfData: Unable to read Data Headers: " + rdrerr.Message;
                rdrFile.Close();
                return false;
            }
            string strTemp = strline.Trim();
            int strLength = strTemp.Length;
            if (strLength == 0)
            {
                m_strErrorCode = "ReadBufferFullOfData: Header line length is zero length after trimming";
                rdrFile.Close();
                return false;
            }

            // end of file should occur after reading the last data line
            CharEnumerator cEnum = strline.GetEnumerator();

            int headernum = 0;
            bool bRecording = false;
            pstrbld.Remove(0, pstrbld.Length);
            while (cEnum.MoveNext())
            {

                if (cEnum.Current == ',') // we have reached a comma
                {
                    if (bRecording) // we have been recodring to this point
                    {
                        bRecording = false;
                        m_strDataHeaders[headernum] = pstrbld.ToString();
                        ++headernum;
                        pstrbld.Remove(0, pstrbld.Length);
                    }
                    // if we weren't parsing though it means we have consecutive commas in the file which is mal-formed comma formatting
                    else
                    {
                        ; // eat the commas if they are consecutively in the fil
                    }
                }
                else
                {
                    // the CRLF characters may not be encounterd by GetEnumerator, but just to prevent these characters from entering the
                    // buffer strings we provide the else clause
                    if ((cEnum.Current != '\r') && (cEnum.Current != '\n'))
                    {


                        pstrbld.Append(cEnum.Current);
                        bRecording = true;
                    }

                }

            } // at end of loop there may still be data in pstrbld

            if (pstrbld.Length > 0)
            {
                m_strDataHeaders[headernum] = pstrbld.ToString(); // copy first header title to container list
                ++headernum;
                pstrbld.Remove(0, pstrbld.Length); // reset the pstrbld container
            }

            // compare the number of columns read in from the array to the number of columns read in 
            if (m_iNumberOfColumns != headernum)
            {
                m_strErrorCode = "ReadBufferFullOfData: Stored number of columns: " + m_iNumberOfColumns.ToString() +
                    " does not equal number of headers parsed: " + (headernum - 1).ToString();
                rdrFile.Close();
                return false;
            }

            // headers in place and we can now read in the next lines which should be same size as header line!
            // read data units into array from first data line
            // ===================================================


            try
            {
                strline = rdrFile.ReadLine(); // read first data line (data units)
            }
            catch (SystemException rdrerr)
            {
                m_strErrorCode = "ReadBufferFullOfData: Unable to read Data Units: " + rdrerr.Message;
                rdrFile.Close();
                return false;
            }

            strTemp = strline.Trim();
            strLength = strTemp.Length;
            if (strLength == 0)
            {
                m_strErrorCode = "ReadBufferFullOfData: Units line length is zero length after trimming";
                rdrFile.Close();
                return false;
            }

            // end of file should occur after reading the last data line
            cEnum = strline.GetEnumerator();

            int unitsnum = 0;
            bRecording = false;
            pstrbld.Remove(0, pstrbld.Length);

            while (cEnum.MoveNext())
            {

                if (cEnum.Current == ',') // we have reached a comma
                {
                    if (bRecording) // we have been recodring to this point
                    {
                        bRecording = false;
                        m_strDataUnits[unitsnum] = pstrbld.ToString();
                        ++unitsnum;
                        pstrbld.Remove(0, pstrbld.Length);
                    }
                    // if we weren't parsing though it means we have consecutive commas in the file which is mal-formed comma formatting
                    else
                    {
                        ; // eat the commas if they are consecutively in the fil
                    }
                }
                else
                {

                    if ((cEnum.Current != '\r') && (cEnum.Current != '\n'))
                    {
                        pstrbld.Append(cEnum.Current);
                        bRecording = true;
                    }
                }

            } // at end of loop there may still be data in pstrbld

            if (pstrbld.Length > 0)
            {

                m_strDataUnits[unitsnum] = pstrbld.ToString(); // copy first header title to container list
                ++unitsnum;
                pstrbld.Remove(0, pstrbld.Length); // reset the pstrbld container
            }

            // Running count of values across all rows. It also serves as the write position in
            // m_dblpackedBuffer.
            int numprocessed = 0;
            // now that we've processed the header and units line, we can begin to process the variable number of rows that
            // contain data, insert it all into the variable number of columns in packedbuffer. Then process the packedbuffer by stepping through modulo the number of columns to reconstruct
            // large run of sampled time data

            do
            {

                try
                {
                    strline = rdrFile.ReadLine(); // read Data lines (sampled data)
                }
                catch (SystemException rdrerr)
                {
                    m_strErrorCode = "ReadBufferFullOfData: Unable to read Data Lines: " + rdrerr.Message;
                    rdrFile.Close();
                    return false;
                }

                // Each data line is trimmed and split on semicolons. Double.Parse uses the current
                // culture, so the decimal separator must match the machine that wrote the file. A
                // blank line makes the parse after the inner loop throw, and the read fails.
                if (strline == null)
                {
                    m_strErrorCode = "ReadBufferFullOfData: No Data Lines found";
                    rdrFile.Close();
                    return false;
                }
                strTemp = strline.Trim(); // what if there is only whitespace on a line or data is missing?

                bRecording = false;
                pstrbld.Remove(0, pstrbld.Length);

                cEnum = strTemp.GetEnumerator();

                while (cEnum.MoveNext())
                {

                    if (cEnum.Current == ';') // we have reached a semicolon
                    {
                        if (bRecording) // we have been recodring to this point
                        {
                            bRecording = false;
                            // convert value to double and store in packedbuffer

                            try
                            {
                                m_dblpackedBuffer[numprocessed] = Double.Parse(pstrbld.ToString());
                                ++numprocessed;
                            }
                            catch (System.SystemException eParseErr)
                            {

                                m_strErrorCode = "ReadBufferFullOfData: Cannot transform string to double: " + eParseErr.Message;
                                rdrFile.Close();
                                return false;
                            }
                            pstrbld.Remove(0, pstrbld.Length);
                        }
                        // if we weren't parsing though it means we have consecutive semicolons in the file which is mal-formed comma formatting
                        else
                        {
                            ; // eat the semicolons if they are consecutively in the file
                        }
                    }
                    else
                    {
                        if ((cEnum.Current != (char)'\n') && (cEnum.Current != (char)'\r'))
                        {
                            pstrbld.Append(cEnum.Current);
                            bRecording = true;
                        }
                    }
                    // this is a simple bounds check to ensure that we don't write over the Buffer
                    if (numprocessed > 299970)
                    {
                        m_strErrorCode = "ReadBufferFullOfData: Allotted storage for Data Points Exceeded";

                        rdrFile.Close();
                        return false;
                    }

                } // at the end of this loop

                try
                {
                    // The last field of a line has no trailing semicolon, so it is parsed here. A
                    // line ending in ";" reaches this point with an empty builder and fails.
                    m_dblpackedBuffer[numprocessed] = Double.Parse(pstrbld.ToString());
                    ++numprocessed;
                }
                catch (System.SystemException eParseErr2)
                {

                    m_strErrorCode = "ReadBufferFullOfData: Cannot transform string to double: " + eParseErr2.Message;

                    rdrFile.Close();
                    return false;
                }
                
                pstrbld.Remove(0, pstrbld.Length);

                // Integer division: for example, 25 values over 4 columns gives 6 rows. The check
                // after the loop then rejects the file because 6 × 4 ≠ 25. With zero columns this
                // is a division by zero in floating point, which yields 0 or a special value cast
                // to int, before the zero-column check below runs.
                RowsOfData = (int)((double)numprocessed / (double)m_iNumberOfColumns);
                m_lNumRows = (long)RowsOfData;

                // WE MUST NOW DO A CLOSE ON THE STRINGBUILDER OBJECT OR WE WILL GET
                // A BUFFER OVER READ!!! APPARENTLY WE ARE APPENDING INFORMATION TO THE OBJECT
                // RATHER THAN OVERWRITING THE CONTENTS OF THE OBJECT AND THEREFORE WE GET
                // A BUFFER OVERRUN!

                pstrbld.Remove(0, pstrbld.Length);

            } while (!rdrFile.EndOfStream); // eof encountered at end of loop

            // by this point all data has been read in and we have to put the data into the variable number
            // of PointPairList objects:

            if (numprocessed != m_iNumberOfColumns * (int)m_lNumRows) // if total number of points doesn't even out with rows * columns
            {
                m_strErrorCode = "Total number of Points does not match Rows: " + m_lNumRows.ToString() +
                    " times Columns: " + m_iNumberOfColumns.ToString();
                rdrFile.Close();
                return false;


            }
            // this can happen if we are having a bad hair day, but we should be checking array bounds on the header and units strings
            if (m_iNumberOfColumns == 0)
            {
                m_strErrorCode = "Zero Columns Error!";
                rdrFile.Close();
                return false;
            }

            // we have a two-dimensional array: the rows of sampled data (incrementing over time position)
            // are along one dimension, and the columns are from the different numeric PGN's and sensors
            // that we have entered in the header and units lines of the input file
            // note that each column could have different data units of measure, and will have different sample scaling for displaying the
            // data in the correct file.

            m_pplObjects = new RollingPointPairList[m_iNumberOfColumns];
            if (m_pplObjects.Length != m_iNumberOfColumns)
            {
                m_strErrorCode = "Number of Point Pair objects does not equal number of columns!";
                rdrFile.Close();
                return false;

            }

            for (int StrmNum = 0; StrmNum < m_iNumberOfColumns; ++StrmNum) // loop m_iNumberOfColumns times
            {
                // With a capacity of 10000, a column with more rows than that keeps only its
                // latest 10000 points. The count check below then fails, so files with more than
                // 10000 rows are rejected.
                m_pplObjects[StrmNum] = new RollingPointPairList(10000); // don't want more than 10k
                // points in any one PointPairObject
            }

            int idx = 0;
            int time = 0;
            int colnum = 0;

            // Values are distributed round-robin: index idx goes to column idx % columns, and the
            // time step advances on every new row. The x value is in seconds when the sampling
            // period is in milliseconds; for example, row 3 with a period of 200 gives 0.6.
            do
            {
                colnum = idx % m_iNumberOfColumns;
                if (colnum == 0 && idx > 0)
                {

                    ++time;
                }
                PointPair bPP = new PointPair((double)(((double)time * (double)(m_iSamplingPeriod)) / 1000.0), m_dblpackedBuffer[idx]);
                m_pplObjects[colnum].Add(bPP);
                ++idx;

            } while (idx < numprocessed);

            // quick check to see that all columns have same amount of data...

            for (int y = 0; y < m_pplObjects.Length; ++y)
            {

                if (m_pplObjects[y].Count != (int)m_lNumRows)
                {
                    m_strErrorCode = "Not All PointPairLists are same length";
                    rdrFile.Close();
                    return false;
                }

            }

            // no need to free memory from consecutive PointPairLists since packedBuffer is only referenced temporarily

            rdrFile.Close();

            return true;
        }

        
        /// <summary>
        /// Writes the curves of PlotObject to FileName in the layout that ReadBufferFullOfData reads
        /// back: the header block, then one line a sample holding the curves' values in the order of
        /// the plot's selected items, separated by semicolons.
        /// </summary>
        public bool SaveCapturedData()
        {
            if (m_plotDataObject == null)
            {
                m_strErrorCode = "SaveCapturedData: No plot object to save";
                return false;
            }
            ZedGraphPlottingData.PGNPlottingSyncData[] syncData = m_plotDataObject.GetPlotSyncData;
            int numCurves = 0;
            foreach (ZedGraphPlottingData.AxisManager axis in m_plotDataObject.AxisData)
                numCurves += axis.m_numCurves;
            SingleCurveManager[] curves = new SingleCurveManager[numCurves];
            int numRows = numCurves > 0 ? int.MaxValue : 0;
            for (int col = 0; col < numCurves; col++)
            {
                curves[col] = m_plotDataObject.AxisData[syncData[col].ZedAxisID].scm[syncData[col].ZedCurveID];
                m_strDataHeaders[col] = curves[col].Label;
                m_strDataUnits[col] = curves[col].Unit;
                numRows = Math.Min(numRows, curves[col].CurveData.Count);
            }
            if (numRows == 0)
            {
                m_strErrorCode = "SaveCapturedData: No captured data to save";
                return false;
            }
            m_iNumberOfColumns = numCurves;

            if (!InitializeDataFileForWriting(false))
                return false;
            string[] values = new string[numCurves];
            for (int row = 0; row < numRows; row++)
            {
                for (int col = 0; col < numCurves; col++)
                    values[col] = curves[col].CurveData[row].Y.ToString();
                if (!CopyRowsToDataFile(string.Join(";", values), 1))
                {
                    CloseDataFile();
                    return false;
                }
            }
            return CloseDataFile();
        }

         #region PUBLIC PROPERTIES
        public string DataTimeStamp { get { return m_strDateTimeString; } }
       
        public int ColumnsOfData { get { return m_iNumberOfColumns; } set { m_iNumberOfColumns = value; } }
        public string FileName { get { return m_strFileName; } set { m_strFileName = value; } }
       
        /// <summary>
        /// Setting this to null throws, because Length is read right after the assignment.
        /// </summary>
        public string Comments { get { return m_strComments; } set { m_strComments = value; m_iCommentLength = m_strComments.Length; } }
        public string ErrorCode { get { return m_strErrorCode; } }
        public String[] Headers { get { return m_strDataHeaders; } set { m_strDataHeaders = value; } }
        public String[] Units { get { return m_strDataUnits; } }
        public long NumberOfRows { get { return m_lNumRows; } }
                 // PointPairList[] is a pointer to an array of PointPairLists each containing ZedGraph PointPairs
        public RollingPointPairList[] DataPPLists { get { return m_pplObjects; } }
        public  int SamplingPeriod { get { return m_iSamplingPeriod; } set { this.m_iSamplingPeriod = value; } }
        public ZedGraphPlottingData PlotObject { get { return m_plotDataObject; } set { m_plotDataObject = value; } }
        public string BikeIDCode {get {return m_strBikeModelID;}  set {m_strBikeModelID = value;}}
        public string PGNChartFileVersion {get {return m_strFileVersion;} set{m_strFileVersion = value;}} 
        public SingleBikePGNChart PGNChart {get {return m_pgnChartForDataFileParsingID;} set {m_pgnChartForDataFileParsingID = value;}}
        
        #endregion
    }
}
