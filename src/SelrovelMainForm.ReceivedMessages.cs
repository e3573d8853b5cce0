/*
 * Decodes one received CAN frame at a time and pushes the decoded values onto the main form's
 * gauges, text boxes, check boxes, list view and virtual instrument panel. ProcessRcvMessage first
 * chooses a decoding scheme from pgn_man.CurrentBikeModelID. For VX1Li, VX1Ni and VX3Li it
 * switches on the PGN field of the ID and then branches on the source address in the ID's low
 * byte; any other model is decoded by switching on fixed whole IDs. Decoded values are also kept
 * in form fields such as the bike mode, charger figures and the per-board BMS data, the last
 * guarded by m_cellupdateSemaphore. In the PGN branch, per-device bit flags record which of a
 * device's expected messages have arrived and turn each status group box green or red. Every
 * frame, whichever branch ran, is finally passed to SearchDynamicMsgs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;
using TRACE = System.Diagnostics.Trace;
using System.Diagnostics;

using Peak.Can.Basic;
using TPCANHandle = System.UInt16;

using ZedGraph;


namespace SelveTec
{
    /// <summary>
    /// Summary description for SelrovelMainForm.
    /// </summary>
    public partial class SelrovelMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes one received frame; tmStamp is not read anywhere in this method. Every branch
        /// writes WinForms controls directly, and WinForms requires that from the thread that
        /// created them, so this has to run on the form's UI thread. Results land only in controls
        /// and form fields, since there is no return value.
        /// </summary>
        void ProcessRcvMessage( TPCANMsg msg, TPCANTimestamp tmStamp )
		{
			// Process the received message.
            // Handle the dynamic messages setup on the dynmamic messsages tab in a separate method.
            // By handling the dynamic messages separately, the user can control the messages they wish to see.
            // It also reduces the complexity of this case structure. ;)

            double dblDashSpeed = 0;
            // Holds the 16-bit throttle encoder reading assembled in the 0xF00300 case; zero is
            // only its starting value and no other case uses it.
            ushort encoderValue=0;

            // Model gate: only these three exact IDs get PGN-based decoding, and every other value
            // falls to the fixed-ID decoding in the else branch at the bottom. The test is
            // repeated for every frame, so a change of model takes effect on the next message
            // received.
            if (pgn_man.CurrentBikeModelID.Equals("VX1Li") || pgn_man.CurrentBikeModelID.Equals("VX1Ni") || pgn_man.CurrentBikeModelID.Equals("VX3Li"))
            {
            // The custom-PGN watch runs before and independently of the main switch, so a frame
            // that matches the user's chosen PGN and source address updates tbCustomPGNValue and
            // is still decoded normally below.
            if (m_bScanCustomPGN)
            {
                // Moves the user's PGN code up by one byte so it lines up with the masked ID; for
                // example a code of 0xFEF1 becomes 0xFEF100. The & 0xffffff00 only clears the low
                // byte, which the shift has already left at zero.
                uint customPGN = (pgnprocessor.GetPGNCode << 8) & 0xffffff00;
                // Keeping bits 8 to 23 drops both the source address and everything above bit 23,
                // so for ID 0x18FEF105 the masked value is 0xFEF100 and matches the example code
                // above.
                if ((msg.ID & 0xffff00) == customPGN)
                {
                    // The low byte of the ID is the sender's address; only frames from the address
                    // the user picked are shown.
                    if ((msg.ID & 0x000000FF) == pgnprocessor.GetSourceAddress)
                    {
                        // GetByteNumber indexes the frame's 8 data bytes, so it has to lie in 0..7
                        // or the array access throws. The raw byte is scaled linearly with no
                        // offset: byte 200 with a scale factor of 0.5 displays 100.
                        double customValue = msg.DATA[pgnprocessor.GetByteNumber] * pgnprocessor.GetScaleFactor;
                        tbCustomPGNValue.Text = customValue.ToString();
                    }
                }
            }
            // Dispatches on the PGN field alone. Masking with 0xffff00 removes the source address
            // and the upper ID bits, so ID 0x18FEFC17 selects the 0xFEFC00 case. Cases that care
            // which device sent the frame then test msg.ID & 0xFF themselves. A PGN with no case
            // does nothing in the switch and goes straight on to the group-box colouring and the
            // dynamic-message search.
            switch ( ( msg.ID & 0xffff00 ) )
	{
                case 0xFEFC00: //PGN 0xFEFC00
                    // Converts the raw fuel byte to a percentage of full scale with a +1 offset,
                    // so 0..255 maps to about 0.39..100. DATA[0] = 127 gives (128 / 256) * 100 =
                    // 50.0, and 255 gives exactly 100. dblDashSpeed carries this percentage to
                    // every fuel display that follows.
                    dblDashSpeed = ( ( msg.DATA[ 0 ] + 1.0 ) / 256.0 ) * 100.0;
                    // The untouched raw byte is kept in iSavedFuelGauge, separate from the
                    // percentage that m_dblFuelGaugeReading keeps a few lines down.
                    iSavedFuelGauge = (ushort)msg.DATA[0];
                    // The same percentage drives the fuel gauge, the numeric text box and the
                    // virtual instrument panel gauge, so all three agree after each frame.
                    verticalGaugeScooterFuel.MainValue = dblDashSpeed;
                    verticalGaugeScooterFuel.Update();
                    tbNumericFuelGauge.Text = dblDashSpeed.ToString("");
                    m_dblFuelGaugeReading = dblDashSpeed;
                    // This will update the virtual representation on the instrument panel
                    vgVX1NiInstrumentPanelFuelGauge.MainValue = dblDashSpeed;
                    // Check to see if noisy signal is testing
                    if (FuelGaugeTestEnable == true)
                    {
                        // Noise test: a reading counts as a mismatch when it differs from
                        // m_prevfuelGaugeLevel - 1. That field is read here but not assigned in
                        // this method.
                        if (msg.DATA[0] != m_prevfuelGaugeLevel - 1)  // check for minor fluctuations
                        {
                            // Mismatches are counted as a consecutive run. Only a run longer than
                            // 20, that is the 21st mismatch in a row, adds one to m_errorCount and
                            // restarts the run, so short bursts are tolerated. Example: 21
                            // mismatching frames in a row give one error, while 20 followed by a
                            // matching frame give none.
                            m_readTargetCounter++;
                            // filter out the non-noise issues
                            if (m_readTargetCounter > 20)
                            {
                                m_errorCount++;
                                // tbReadbackErrors shows the running total; m_errorCount is not
                                // reset anywhere in this method.
                                tbReadbackErrors.Text = m_errorCount.ToString();
                                m_readTargetCounter = 0;
                            }
                        }
                        else
                        {
                            // Any matching reading clears the run, so errors only accumulate from
                            // sustained mismatches.
                            m_readTargetCounter = 0;
                        }
                    }
                    break;
		
		//PGN 0xEF2700
		case 0xEF2700: //PGN 0xEF2700
                    // Each switch position is reported as a whole byte. Only exactly 0xFF checks
                    // its box; any other value, including partial bit patterns, unchecks it.
                    if (msg.DATA[2] == 0xFF) cbproxlockedswitch.Checked = true;
                    else cbproxlockedswitch.Checked = false;
                    if (msg.DATA[3] == 0xFF) cbproxunlockedswitch.Checked = true;
                    else cbproxunlockedswitch.Checked = false;
                    break;
		
		case 0xF00300: //PGN 0xF00300
                    // Builds the 16-bit throttle encoder value little-endian, with DATA[1] as the
                    // high byte and DATA[0] as the low byte. DATA[1] = 0x12 and DATA[0] = 0x34
                    // give 0x1234 = 4660. The masks only trim the shifted values to 16 bits.
                    encoderValue = (ushort)((msg.DATA[1] << 8) & 0xff00);
                    encoderValue |= (ushort)(msg.DATA[0] & 0x00ff);
                    // DATA[7] is copied raw into throttleCount with no scaling.
                    throttleCount = msg.DATA[7];
                    throttlegauge.MainIndicator.Value = encoderValue;
                    tbthrottledatasummary.Text = encoderValue.ToString();
                        // The same encoder value goes to the gauge, the summary text box,
                        // uiThrottle and DashThrottle, so every consumer sees one reading per
                        // frame.
                        uiThrottle = encoderValue;
                        DashThrottle = uiThrottle;
                        // While rbControlMode is checked, the lock, switch and brake bits in
                        // DATA[2] and DATA[3] are not decoded and their check boxes keep whatever
                        // state they had. Only the throttle part above is applied.
                        if (rbControlMode.Checked == false)
                        {

                            // Bit 1 of DATA[2] is the tilt lock state. The locked and unlocked
                            // boxes are always set as an opposite pair, so exactly one of them is
                            // checked after this frame.
                            m_tiltLockStatus = (byte)(msg.DATA[2] & 0x02);
                            if (m_tiltLockStatus == 0x02) //lock status
                            {
                                cbTiltLocked.Checked = true;
                                cbTiltUnlocked.Checked = false;
                            }
                            else
                            {
                                cbTiltUnlocked.Checked = true;
                                cbTiltLocked.Checked = false;
                            }
                            // Bit 0 of DATA[2] drives the tilt control switch box.
                            m_tiltLockSwitchStatus = (byte)(msg.DATA[2] & 0x01);
                            if (m_tiltLockSwitchStatus == 0x01) cbtiltcontroswitch.Checked = true;
                            else cbtiltcontroswitch.Checked = false;

                            // Bit 3 (0x08) of DATA[2] drives the tilt cam switch box.
                            m_tiltCamSwitchStatus = (byte)(msg.DATA[2] & 0x08);
                            if (m_tiltCamSwitchStatus == 0x08) cbtiltcamsw.Checked = true;
                            else cbtiltcamsw.Checked = false;

                            // Bit 5 (0x20) of DATA[2] is the tilt lock fault flag, shown on its
                            // own error box.
                            m_tiltLockFault = (byte)(msg.DATA[2] & 0x20);
                            if (m_tiltLockFault == 0x20)
                                cbTilterror.Checked = true;
                            else cbTilterror.Checked = false;

                            // Bit 7 (0x80) of DATA[2] is the parking lock fault flag; bit 4 of
                            // DATA[2] is not read.
                            m_parkingLockFault = (byte)(msg.DATA[2] & 0x80);
                            if (m_parkingLockFault == 0x80)
                                cbParkError.Checked = true;
                            else cbParkError.Checked = false;
                            // Bit 6 (0x40) of DATA[2] is the park lock state. Like the tilt lock,
                            // it is shown as a locked/unlocked pair with exactly one box checked.
                            m_parkLockStatus = (byte)(msg.DATA[2] & 0x40);
                            if (m_parkLockStatus == 0x40)
                            {
                                cbparkLockstatus.Checked = true;
                                cbparkunlockstatus.Checked = false;
                            }
                            else
                            {
                                cbparkLockstatus.Checked = false;
                                cbparkunlockstatus.Checked = true;
                            }
                            // DATA[3] carries the rider inputs. Each bit updates both the main tab
                            // box and its DS counterpart, so the two views agree. Bit 0 is the
                            // right brake.
                            if ((msg.DATA[3] & 0x01) == 0x01 )
                            {
                                cbRightBrake.Checked = true;
                                cbDSrightbrake.Checked = true;
                            }
                            else
                            {
                                cbRightBrake.Checked = false;
                                cbDSrightbrake.Checked = false;
                            }
                            // Bit 2 (0x04) is the left brake; bits 1, 3, 5 and 7 of DATA[3] are
                            // not read.
                            if (  (msg.DATA[3] & 0x04) == 0x04)
                            {
                                cbLeftBrake.Checked = true;
                                cbDSleftbrake.Checked = true;
                            }
                            else
                            {
                                cbLeftBrake.Checked = false;
                                cbDSleftbrake.Checked = false;
                            }
                            // The kill switch is inverted relative to the other inputs: bit 4 set
                            // unchecks both kill switch boxes, and bit 4 clear checks them.
                            if ((msg.DATA[3] & 0x10)== 0x10)
                            {
                                cbKillSwitch.Checked = false;
                                cbDSkillswitch.Checked = false;
                            }
                            else
                            {
                                cbKillSwitch.Checked = true;
                                cbDSkillswitch.Checked = true;
                            }
                            // Bit 6 (0x40) is the side stand, mirrored to cbKickStand and
                            // cbDSsidestand.
                            if ((msg.DATA[3] & 0x40)== 0x40)
                            {
                                cbKickStand.Checked = true;
                                cbDSsidestand.Checked = true;
                            }
                            else
                            {
                                cbKickStand.Checked = false;
                                cbDSsidestand.Checked = false;
                            }
                        }
                        // Marks the first of the two ICM messages as seen, whether or not the
                        // control-mode gate skipped the bit decoding. Bit 1 is set by the 0xFF0F00
                        // case, and gbIcmStatus turns green only once both bits are set.
                        uiIcmUpdate |= 1;
                        break;
		
		//PGN 0xFEE000
		case 0xFEE000: //PGN 0xFEE000
                    // Only source address 0x17 carries the odometer here; frames of this PGN from
                    // 0x4C are decoded below, and other senders change nothing.
                    if ((msg.ID & 0x000000FF) == 0x17)
                    {
                        ulong totalDistance;
                        // Assembles DATA[4..7] little-endian into a 32-bit count, with DATA[7] as
                        // the most significant byte.
                        totalDistance = (((ulong)msg.DATA[7]) << 24) & 0xFF000000;
                        totalDistance |= (((ulong)msg.DATA[6]) << 16) & 0x00FF0000;
                        totalDistance |= (((ulong)msg.DATA[5]) << 8) & 0x0000FF00;
                        totalDistance |= ((ulong)msg.DATA[4]) & 0x000000FF;
                        // Each count is 0.05 of a distance unit: bytes 0x10, 0x27, 0x00, 0x00 give
                        // 10000 counts and an odometer value of 500.0.
                        m_dblTotalVehicleDistance = totalDistance * 0.05;
                        SetVX1NiInstrumentPanelOdometerIndicator(m_dblTotalVehicleDistance);
                    }
                    //legacy diag compatibility
                    if ((msg.ID & 0x000000FF) == 0x4C)
                    {
                        // For source 0x4C, DATA[1] is written with a " Km" suffix into
                        // tbDSChargercurrent, and the charger stimulus button is disabled each
                        // time such a frame arrives.
                        tbDSChargercurrent.Text = msg.DATA[1].ToString() + " Km";
                        btnBMSChargerStimulous.Enabled = false;
                        uint ulEstRange;
                        // The estimated range uses the same little-endian layout in DATA[4..7];
                        // the raw value is kept unscaled in m_ulEstimatedRangeValue.
                        ulEstRange = (((uint)msg.DATA[7]) << 24) & 0xFF000000;
                        ulEstRange |= (((uint)msg.DATA[6]) << 16) & 0x00FF0000;
                        ulEstRange |= (((uint)msg.DATA[5]) << 8) & 0x0000FF00;
                        ulEstRange |= ((uint)msg.DATA[4]) & 0x000000FF;
                        m_ulEstimatedRangeValue = ulEstRange;
                        // The panel is given half the raw value, truncated by the int cast: raw
                        // 300 shows 150, and raw 301 also shows 150.
                        SetVX1InstrumentPanelEstimatedRangeValue((int)(m_ulEstimatedRangeValue * 0.5));
                        // Sets charger bit 1; bit 0 comes from the 0xFEF700 case, and
                        // gbChargerStatus needs both.
                        uiChargerUpdate |= 2;
                    }
                    break;
		
		//PGN 0xFF0500
		case 0xFF0500: //PGN 0xFF0500
                    // Motor controller status frames are only accepted from source address 0x05;
                    // other senders of this PGN change nothing.
                    if ((msg.ID & 0x000000FF) == 0x05)
                    {
                        // Everything inside the try is handled as one unit. If any step throws,
                        // the remaining indicator updates for this frame are skipped, and the
                        // message box below blocks the UI thread until it is dismissed.
                        try
                        {
                            byte isRegenSet = 0;
                            // Bit 0 of DATA[1] switches the regeneration indicator on or off.
                            isRegenSet = (byte)(msg.DATA[1] & 0x01);
                            if (isRegenSet == 0x01)
                            {
                                BLRegenIndicator(true);
                            }
                            else
                            {
                                BLRegenIndicator(false);
                            }
                            // DATA[3..6] are raw bytes shown directly as degrees C with no scaling
                            // or offset, so each reads 0..255. They are the controller temperature
                            // followed by three capacitor temperatures.
                            uiMCTemp = (byte)(msg.DATA[3]);
                            tbMotorControllerTemperature.Text = uiMCTemp.ToString() + " deg C";


                            uiMCCap1Temp = (byte)(msg.DATA[4]);
                            tbCapacitorTemperature1.Text = uiMCCap1Temp.ToString() + " deg C";
                            uiMCCap2Temp = (byte)(msg.DATA[5]);
                            tbCapacitorTemperature2.Text = uiMCCap2Temp.ToString() + " deg C";
                            uiMCCap3Temp = (byte)(msg.DATA[6]);
                            tbCapacitorTemperature3.Text = uiMCCap3Temp.ToString() + " deg C";

                            byte temp;
                            temp = 0;
                            // The low two bits of DATA[0] form the ready tell-tale's state code,
                            // which GetTellTaleStatus decodes further down.
                            temp = (byte)(msg.DATA[0] & 0x03);

                            byte lightStatus;
                            // The same byte is also read bit by bit for three simpler indicators:
                            // bit 0 for Ready0, bit 2 for Go_0 and bit 4 for VPE. Bits 0 and 2 are
                            // therefore also the low bits of the ready and go two-bit codes.
                            lightStatus = (byte)(msg.DATA[0]);
                            if ((lightStatus & 0x01) != 0x00)
                            {
                                Ready0Indicator(true);
                            }
                            else
                            {
                                Ready0Indicator(false);
                            }

                            if ((lightStatus & 0x04) != 0x00)
                            {
                                Go_0_Indicator(true);
                            }
                            else
                            {
                                Go_0_Indicator(false);
                            }

                            if ((lightStatus & 0x10) != 0x00)
                            {
                                VPEIndicator(true);
                            }
                            else
                            {
                                VPEIndicator(false);
                            }

                            // Ready tell-tale: steady ON or OFF sets the panel lamp directly and
                            // resets m_iVX1NiRdyBlinkCntr to 0, which the FLASHING path does not
                            // do. SetBlinkerTimer runs on every frame before the state is acted
                            // on, whatever that state is.
                            VX1NiReadyIndicator = GetTellTaleStatus(temp);
                            SetBlinkerTimer();
                            if (VX1NiReadyIndicator == TellTaleStates.ON)
                            {
                                SetVX1NiInstrumentPanelReadyIndicator(true);
                                m_iVX1NiRdyBlinkCntr = 0;
                            }
                            else if (VX1NiReadyIndicator == TellTaleStates.OFF)
                            {
                                SetVX1NiInstrumentPanelReadyIndicator(false);
                                m_iVX1NiRdyBlinkCntr = 0;

                            }
                            else if (VX1NiReadyIndicator == TellTaleStates.FLASHING)
                            {
                                // FLASHING hands the lamp to
                                // FlashVX1NiInstrumentPanelReadyIndicator instead of setting it
                                // directly.
                                FlashVX1NiInstrumentPanelReadyIndicator();
                            }

                            // Bits 2-3 of DATA[0] give the go tell-tale's state, handled exactly
                            // like the ready one but with its own blink counter.
                            temp = (byte)((msg.DATA[0] >> 2) & 0x03);
                            VX1NiGoIndicator = GetTellTaleStatus(temp);
                            SetBlinkerTimer();
                            if (VX1NiGoIndicator == TellTaleStates.ON)
                            {
                                SetVX1NiInstrumentPanelGoIndicator(true);
                                m_iVX1NiGoBlinkCntr = 0;
                            }
                            else if (VX1NiGoIndicator == TellTaleStates.OFF)
                            {
                                SetVX1NiInstrumentPanelGoIndicator(false);
                                m_iVX1NiGoBlinkCntr = 0;
                            }
                            else if (VX1NiGoIndicator == TellTaleStates.FLASHING)
                            {
                                FlashVX1NiInstrumentPanelGoIndicator();
                            }

                            // Bits 6-7 give the reverse tell-tale. FLASHING has an empty branch,
                            // so a flashing code leaves the reverse lamp as it was. Bits 4-5 are
                            // not decoded as a two-bit code here.
                            temp = (byte)((msg.DATA[0] >> 6) & 0x03);
                            VX1NiReverseRIndicator = GetTellTaleStatus(temp);
                            if (VX1NiReverseRIndicator == TellTaleStates.ON)
                            {
                                SetVX1NiInstrumentPanelReverseIndicator(true);
                            }
                            else if (VX1NiReverseRIndicator == TellTaleStates.OFF)
                            {
                                SetVX1NiInstrumentPanelReverseIndicator(false);
                            }
                            else if (VX1NiReverseRIndicator == TellTaleStates.FLASHING)
                            {
                            }

                            // Leaving calibration: while the bike is in CALIBRATION, any go state
                            // other than steady ON returns it to NORMAL and re-enables the
                            // calibrate and phase-check buttons. A FLASHING go state also ends
                            // calibration.
                            if (m_enBikeMode == BikeMode.CALIBRATION)
                            {
                                if (!(VX1NiGoIndicator == TellTaleStates.ON))
                                {
                                    m_enBikeMode = BikeMode.NORMAL;
                                    btnToggleEncoderCalibration.Enabled = true; //renable the calibrate button
                                    btnEncoderCheckPhases.Enabled = true;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Error Updating MC Status indicators");
                        }
                        // Sets motor controller bit 1 even when the try block failed. Bit 0 comes
                        // from the 0xFEF100 case, and gbMotorControlStatus needs both.
                        uiMCUpdate |= 2;
                    }
                    break;
		
		//PGN 0xFEF100
		case 0xFEF100: //PGN 0xFEF100
                    // From source 0x05 this PGN carries bus voltage, bus current and vehicle
                    // speed. From 0x06 only the voltage is used, and only while charging, so the
                    // voltage boxes follow one source per bike mode.
                    if ((msg.ID & 0x000000FF) == 0x05)
                    {
                        // Outside CHARGING mode the voltage comes from this source. DATA[6] is
                        // whole volts with no scaling, and the same text is copied to
                        // tbMCMeasuredVoltage.
                        if (!(m_enBikeMode == BikeMode.CHARGING))
                        {
                            tbTotalBusVoltage.Text = msg.DATA[6].ToString() + " Volts";
                            uiMCBusVoltage = (byte)(msg.DATA[6]);
                            tbTotalBusVoltage.Text = msg.DATA[6].ToString();
                            tbMCMeasuredVoltage.Text = tbTotalBusVoltage.Text;
                        }
                        // Bus current is DATA[7] times 0.488 amps, so raw 100 shows about 48.8.
                        // The raw byte itself is kept in uiMCBusCurrent.
                        tbBusCurrent.Text = ((double)(msg.DATA[7]) * 0.488).ToString() + " Amps";
                        tbMCMeasuredCurrent.Text = ((double)(msg.DATA[7]) * 0.488).ToString();
                        uiMCBusCurrent = (byte)(msg.DATA[7]);
                        // Vehicle speed is a 9-bit value: DATA[2] supplies bits 1-8 and the top
                        // bit of DATA[1] supplies bit 0. DATA[2] = 0x40 with DATA[1] = 0x80 gives
                        // 128 | 1 = 129, and the full range is 0..511.
                        m_uiVehicleSpeed = (ushort)(((msg.DATA[2] & 0xFF) << 1) & 0x1FE);
                        m_uiVehicleSpeed |= (ushort)((msg.DATA[1] >> 7) & 0x01);
                        // m_uiMaxEncoderValue is never lowered in this method, so it tracks the
                        // peak speed value reported.
                        if (m_uiVehicleSpeed > m_uiMaxEncoderValue)
                            m_uiMaxEncoderValue = m_uiVehicleSpeed;
                        // In CALIBRATION mode the peak is shown on the encoder offset gauge and
                        // text box, but only on frames with nonzero speed, so a stopped wheel
                        // leaves the last peak displayed.
                        if (m_enBikeMode == BikeMode.CALIBRATION && m_uiVehicleSpeed != 0x00)
                        {
                            hgEncoderOffset.MainValue = m_uiMaxEncoderValue;
                            tbEncoderOffset.Text = m_uiMaxEncoderValue.ToString();
                        }
                        ushort val;
                        // The two bytes are joined as DATA[2]:DATA[1] and then shifted right by 8,
                        // which leaves just DATA[2]. With DATA[2] = 0x40 and DATA[1] = 0x80,
                        // 0x4080 >> 8 = 64 goes to the speed gauge, without the ninth bit used
                        // above.
                        val = (ushort)((msg.DATA[2] & 0xFF) << 8);
                        val += (ushort)(msg.DATA[1] & 0xFF);
                        val >>= 8; //used only sth byte here so.....
                        radialSpeedGauge.MainIndicator.Value = val;
                    }
                    else if ((msg.ID & 0x000000FF) == 0x06)
                    {
                        // VX2 Reference = 0x0680EFC1
                        if (m_enBikeMode == BikeMode.CHARGING)
                        {
                            // Source 0x06 updates the same voltage boxes, but only while CHARGING,
                            // the complement of the 0x05 condition above.
                            tbTotalBusVoltage.Text = msg.DATA[6].ToString() + " Volts";
                            uiMCBusVoltage = (byte)(msg.DATA[6]);
                            tbTotalBusVoltage.Text = msg.DATA[6].ToString();
                            tbMCMeasuredVoltage.Text = tbTotalBusVoltage.Text;
                        }
                    }
                    // Motor controller bit 0 is set for every frame of this PGN, from any source
                    // address.
                    uiMCUpdate |= 1;
                    break;
		
		//PGN 0xF00400
		case 0xF00400: //PGN 0xF00400
                    // This PGN is matched but not decoded; the frame still reaches the group-box
                    // colouring and SearchDynamicMsgs.
                    break;
		
		//PGN 0xF00500
		case 0xF00500: //PGN 0xF00500
                    //We don't use this PGN but it could be useful in the future
                    break;
		
		//PGN 0xF00600
		case 0xF00600: //PGN 0xF00600
                    // Also matched with no decoding, like 0xF00400.
                    break;
		
		//PGN 0xF00700
		case 0xF00700: //PGN 0xF00700
                    //We don't use this PGN but it could be meaningful in the future
                    break;
		
		//PGN 0xFECA00
		case 0xFECA00: //PGN 0xFECA00
                    // foundFault records whether any fault bit below wrote the error text. If none
                    // did, the display is reset to a green "No Faults".
                    bool foundFault;
                    foundFault = false;
                    // Each check box mirrors its bit on every frame, so a cleared bit unchecks its
                    // box. The error text is overwritten by every active fault in turn, so with
                    // several faults it shows the last one in the order checked. For example,
                    // encoder plus phase current shows "Phase Current Fault", and a CAN bus fault,
                    // checked last, wins over all the others.
                    cbEncoderFault.Checked = ((msg.DATA[2] & 0x10) == 0x10) ? true : false;
                    if ((msg.DATA[2] & 0x10) == 0x10)
                    {
                        tbErrorDisplay.Text = "Encoder Fault";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbHeatSinkTempFault.Checked = ((msg.DATA[3] & 0x80) == 0x80) ? true : false;
                    if ((msg.DATA[3] & 0x80) == 0x80)
                    {
                        tbErrorDisplay.Text = "Heat Sink temp fault";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbThrottleFault.Checked = ((msg.DATA[3] & 0x40) == 0x40) ? true : false;
                    if ((msg.DATA[3] & 0x40) == 0x40)
                    {
                        tbErrorDisplay.Text = "Throttle Message fault";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbIGBTFault.Checked = ((msg.DATA[3] & 0x20) == 0x20) ? true : false;
                    // The IGBT box always follows bit 5 of DATA[3]. The error text for that bit,
                    // worded as a missing BMS, is raised only when the VX1Li bike choice is
                    // selected; with another choice the bit does not count as a found fault.
                    if ((msg.DATA[3] & 0x20) == 0x20 && rbVX1LiBikeChoice.Checked == true)
                    {
                        tbErrorDisplay.Text = "NO BMS Detected fault";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbLowBusVoltageFault.Checked = ((msg.DATA[3] & 0x10) == 0x10) ? true : false;
                    // Likewise, bit 4 of DATA[3] sets its box every time but raises the low bus
                    // voltage text only for the VX1NI bike choice.
                    if ((msg.DATA[3] & 0x10) == 0x10 && rbVX1NIBikeChoice.Checked == true)
                    {
                        tbErrorDisplay.Text = "Low Voltage Bus fault";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbCapTempFault.Checked = ((msg.DATA[3] & 0x08) == 0x08) ? true : false;
                    if ((msg.DATA[3] & 0x08) == 0x08)
                    {
                        tbErrorDisplay.Text = "Cap Temp Fault MC";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbMotorTempFault.Checked = ((msg.DATA[3] & 0x04) == 0x04) ? true : false;
                    if ((msg.DATA[3] & 0x04) == 0x04)
                    {
                        tbErrorDisplay.Text = "Temperature Fault MC";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbBusCurrentFault.Checked = ((msg.DATA[3] & 0x02) == 0x02) ? true : false;
                    if ((msg.DATA[3] & 0x02) == 0x02)
                    {
                        tbErrorDisplay.Text = "Bus Current Fault";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbPhaseCurrentFault.Checked = ((msg.DATA[3] & 0x01) == 0x01) ? true : false;
                    if ((msg.DATA[3] & 0x01) == 0x01)
                    {
                        tbErrorDisplay.Text = "Phase Current Fault";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    cbCANbusFault.Checked = ((msg.DATA[2] & 0x20) == 0x20) ? true : false;
                    if ((msg.DATA[2] & 0x20) == 0x20)
                    {
                        tbErrorDisplay.Text = "Can Bus Fault";
                        tbErrorDisplay.BackColor = Color.Red;
                        foundFault = true;
                    }
                    // The box is reset only when no fault above wrote text; otherwise the red
                    // colour and the last fault text stay.
                    if (!(foundFault))
                    {
                        tbErrorDisplay.Text = "No Faults";
                        tbErrorDisplay.BackColor = Color.Green;
                    }

                    byte dm1Wrench;
                    dm1Wrench = 0;
                    // DATA[0] also carries three two-bit lamp codes: bits 0-1 for the maintenance
                    // (wrench) lamp, bits 2-3 for the charge lamp and bits 4-5 for the hot engine
                    // lamp. All three have empty FLASHING branches, so a flashing code leaves that
                    // lamp as it was.
                    dm1Wrench = (byte)(msg.DATA[0] & 0x03);
                    VX1NiDM1Wrenchindicator = GetTellTaleStatus((byte)dm1Wrench);
                    if (VX1NiDM1Wrenchindicator == TellTaleStates.ON)
                    {
                        SetVX1NiInstrumentPanelMaintenanceIndicator(true);
                    }
                    else if (VX1NiDM1Wrenchindicator == TellTaleStates.OFF)
                    {
                        SetVX1NiInstrumentPanelMaintenanceIndicator(false);
                    }
                    else if (VX1NiDM1Wrenchindicator == TellTaleStates.FLASHING)
                    {

                    }
                    byte dm1Battery;
                    dm1Battery = 0;
                    // Bits 2-3 of DATA[0] drive the panel's charge lamp.
                    dm1Battery = (byte)((msg.DATA[0] >> 2) & 0x03);
                    VX1NiDM1BatteryIndicator = GetTellTaleStatus((byte)dm1Battery);
                    if (VX1NiDM1BatteryIndicator == TellTaleStates.ON)
                    {
                        SetVX1NiInstrumentPanelChargeIndicator(true);
                    }
                    else if (VX1NiDM1BatteryIndicator == TellTaleStates.OFF)
                    {
                        SetVX1NiInstrumentPanelChargeIndicator(false);
                    }
                    else if (VX1NiDM1BatteryIndicator == TellTaleStates.FLASHING)
                    {

                    }
                    byte dm1Temperature;
                    dm1Temperature = 0;
                    // Bits 4-5 of DATA[0] drive the panel's hot engine lamp; bits 6-7 are not
                    // read.
                    dm1Temperature = (byte)((msg.DATA[0] >> 4) & 0x03);
                    VX1NiDM1TemperatureIndicator = GetTellTaleStatus((byte)dm1Temperature);
                    if (VX1NiDM1TemperatureIndicator == TellTaleStates.ON)
                    {
                        SetVX1NiInstrumentPanelHotEngineIndicator(true);
                    }
                    else if (VX1NiDM1TemperatureIndicator == TellTaleStates.OFF)
                    {
                        SetVX1NiInstrumentPanelHotEngineIndicator(false);
                    }
                    else if (VX1NiDM1TemperatureIndicator == TellTaleStates.FLASHING)
                    {
                    }

                    break;
		
		//PGN 0xFEE600
		case 0xFEE600: //PGN 0xFEE600
                    if ((msg.ID & 0x000000FF) == 0x17)
                    {
                        // A time frame from source 0x17 sets uiIcUpdate outright to 1, which is
                        // the only value gbIcStatus needs to turn green.
                        uiIcUpdate = 1;

                        // Hours and minutes are raw bytes padded to two digits, so 7 and 5 become
                        // "07" and "05". PadLeft leaves values of 100 and above at three digits.
                        String strHours = msg.DATA[0].ToString().PadLeft(2, '0');
                        String strMin = msg.DATA[1].ToString().PadLeft(2, '0');

                        SetVX1NiInstrumentPanelTimeIndicator(strHours, strMin);
                    }
                    if ((msg.ID & 0x000000FF) == 0x05)
                    {
                        // From source 0x05 the first five bytes are stored raw for plotting,
                        // without scaling; DATA[5..7] are not read.
                        uiPlotDataCurrent = (byte)(msg.DATA[0]);
                        uiPlotDataVoltage = (byte)(msg.DATA[1]);
                        uiPlotDataBatteryLevel = (byte)(msg.DATA[2]);
                        uiPlotDataHighBatTemp = (byte)(msg.DATA[3]);
                        uiPlotDataSpeed = (byte)(msg.DATA[4]);
                    }
                    break;
		
		//PGN 0xFEF700
		case 0xFEF700: //PGN 0xFEF700
                    // Charger status is taken only from source 0x4C, although charger bit 0 below
                    // is set for any sender of this PGN.
                    if ((msg.ID & 0x000000FF) == 0x4C)
                    {
                        // Bit 3 of DATA[0] sets the charging text only for the VX1NI bike choice,
                        // and only in that case is charger bit 1 set from here.
                        if (rbVX1NIBikeChoice.Checked == true)
                        {
                            if ((msg.DATA[0] & 0x08) == 0x08)
                                tbChargerMode.Text = "Charging";
                            else tbChargerMode.Text = "Off";
                            uiChargerUpdate |= 2;
                        }
                        // DATA[7] is whole volts, copied unscaled into both voltage boxes.
                        tbMeasuredChargerVoltage.Text = msg.DATA[7].ToString();
                        tbChargerVoltage.Text = msg.DATA[7].ToString();
                        double tempCurrent;
                        // Charger current is DATA[4] in tenths of an amp; m_dblChargerCurrent
                        // keeps the unformatted value.
                        tempCurrent = msg.DATA[4] * 0.1;
                        m_dblChargerCurrent = tempCurrent;
                        // The format changes at 10 A. Below 10 it shows two decimals (raw 45 gives
                        // "4.50"). From 10 up it shows one decimal with at least two integer
                        // digits (raw 123 gives "12.3", and the largest raw value, 255, gives
                        // "25.5").
                        if (tempCurrent < 10.0)
                        {
                            tbChargeCurrent.Text = String.Format("{0:0.00}", tempCurrent);
                            tbDSChargercurrent.Text = String.Format("{0:0.00}", tempCurrent);
                        }
                        else
                        {
                            tbChargeCurrent.Text = String.Format("{0:00.0}", tempCurrent);
                            tbDSChargercurrent.Text = String.Format("{0:00.0}", tempCurrent);
                        }
                    }
                    // Charger bit 0 is set for every frame of this PGN, regardless of source
                    // address.
                    uiChargerUpdate |= 1;
                    break;
		
		//PGN 0xFEF600
		case 0xFEF600: //PGN 0xFEF600
                    // Source 0x4D is the front pack and 0x4E the rear. Each frame holds a
                    // calibration temperature, an ambient temperature and six module temperatures
                    // in reverse module order, with DATA[2] as module 6 and DATA[7] as module 1.
                    if ((msg.ID & 0x000000FF) == 0x4D)
                    {
                        // Calibration and module bytes are converted by LookupTempDegC. Ambient
                        // uses a plain scale of 1.953 per count, so raw 20 gives 39.06.
                        dblFrontCalibrationTempC = LookupTempDegC(msg.DATA[0]);
                        dblFrontAmbientTempC = msg.DATA[1] * 1.953;
                        dblFrontMod6TempC = LookupTempDegC(msg.DATA[2]);
                        dblFrontMod5TempC = LookupTempDegC(msg.DATA[3]);
                        dblFrontMod4TempC = LookupTempDegC(msg.DATA[4]);
                        dblFrontMod3TempC = LookupTempDegC(msg.DATA[5]);
                        dblFrontMod2TempC = LookupTempDegC(msg.DATA[6]);
                        dblFrontMod1TempC = LookupTempDegC(msg.DATA[7]);

                        // The collected flag and the uiTempUpdate bit both mark the front pack as
                        // seen. The flag is cleared once the list is rebuilt; the bit is not
                        // cleared in this method.
                        frontpackTempsCollected = true;
                        uiTempUpdate |= 1;

                    }
                    if ((msg.ID & 0x000000FF) == 0x4e)
                    {
                        dblRearCalibrationTempC = LookupTempDegC(msg.DATA[0]);
                        dblRearAmbientTempC = msg.DATA[1] * 1.953;
                        dblRearMod6TempC = LookupTempDegC(msg.DATA[2]);
                        dblRearMod5TempC = LookupTempDegC(msg.DATA[3]);
                        dblRearMod4TempC = LookupTempDegC(msg.DATA[4]);
                        dblRearMod3TempC = LookupTempDegC(msg.DATA[5]);
                        dblRearMod2TempC = LookupTempDegC(msg.DATA[6]);
                        dblRearMod1TempC = LookupTempDegC(msg.DATA[7]);

                        rearpackTempsCollected = true;
                        uiTempUpdate |= 2;

                    }
                    // The list view is rebuilt only after both a front and a rear frame have
                    // arrived since the last rebuild. Both flags are then cleared, so it refreshes
                    // at most once per front/rear pair, showing the latest stored values of each
                    // pack.
                    if ((frontpackTempsCollected == true) && (rearpackTempsCollected == true))
                    {
                        // Clears and refills all 16 rows: front ambient, calibration and modules 1
                        // to 6, then the same eight for the rear. Each row holds the name, Celsius
                        // and Fahrenheit to one decimal. F = C × 9/5 + 32, so 25.0 C shows 77.0 F
                        // and the 39.06 C ambient example shows 39.1 and 102.3.
                        this.lstViewBatteryTemperatures.Items.Clear();
                        ListViewItem lvi = new System.Windows.Forms.ListViewItem("Ambient Temp 4D", 0);
                        lvi.SubItems.Add(dblFrontAmbientTempC.ToString("F1"));
                        lvi.SubItems.Add(((dblFrontAmbientTempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi });

                        ListViewItem lvi1 = new System.Windows.Forms.ListViewItem("Cal. Temp 4D", 0);
                        lvi1.SubItems.Add(dblFrontCalibrationTempC.ToString("F1"));
                        lvi1.SubItems.Add(((dblFrontCalibrationTempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi1 });

                        ListViewItem lvi2 = new System.Windows.Forms.ListViewItem("Mod Temp 1 4D", 0);
                        lvi2.SubItems.Add(dblFrontMod1TempC.ToString("F1"));
                        lvi2.SubItems.Add(((dblFrontMod1TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi2 });

                        ListViewItem lvi3 = new System.Windows.Forms.ListViewItem("Mod Temp 2 4D", 0);
                        lvi3.SubItems.Add(dblFrontMod2TempC.ToString("F1"));
                        lvi3.SubItems.Add(((dblFrontMod2TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi3 });

                        ListViewItem lvi4 = new System.Windows.Forms.ListViewItem("Mod Temp 3 4D", 0);
                        lvi4.SubItems.Add(dblFrontMod3TempC.ToString("F1"));
                        lvi4.SubItems.Add(((dblFrontMod3TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi4 });

                        ListViewItem lvi5 = new System.Windows.Forms.ListViewItem("Mod Temp 4 4D", 0);
                        lvi5.SubItems.Add(dblFrontMod4TempC.ToString("F1"));
                        lvi5.SubItems.Add(((dblFrontMod4TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi5 });

                        ListViewItem lvi6 = new System.Windows.Forms.ListViewItem("Mod Temp 5 4D", 0);
                        lvi6.SubItems.Add(dblFrontMod5TempC.ToString("F1"));
                        lvi6.SubItems.Add(((dblFrontMod5TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi6 });

                        ListViewItem lvi7 = new System.Windows.Forms.ListViewItem("Mod Temp 6 4D", 0);
                        lvi7.SubItems.Add(dblFrontMod6TempC.ToString("F1"));
                        lvi7.SubItems.Add(((dblFrontMod6TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi7 });

                        ListViewItem lvi8 = new System.Windows.Forms.ListViewItem("Ambient Temp 4E", 0);
                        lvi8.SubItems.Add(dblRearAmbientTempC.ToString("F1"));
                        lvi8.SubItems.Add(((dblRearAmbientTempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi8 });

                        ListViewItem lvi9 = new System.Windows.Forms.ListViewItem("Cal. Temp 4E", 0);
                        lvi9.SubItems.Add(dblRearCalibrationTempC.ToString("F1"));
                        lvi9.SubItems.Add(((dblRearCalibrationTempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi9 });

                        ListViewItem lvi10 = new System.Windows.Forms.ListViewItem("Mod Temp 1 4E", 0);
                        lvi10.SubItems.Add(dblRearMod1TempC.ToString("F1"));
                        lvi10.SubItems.Add(((dblRearMod1TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi10 });

                        ListViewItem lvi11 = new System.Windows.Forms.ListViewItem("Mod Temp 2 4E", 0);
                        lvi11.SubItems.Add(dblRearMod2TempC.ToString("F1"));
                        lvi11.SubItems.Add(((dblRearMod2TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi11 });

                        ListViewItem lvi12 = new System.Windows.Forms.ListViewItem("Mod Temp 3 4E", 0);
                        lvi12.SubItems.Add(dblRearMod3TempC.ToString("F1"));
                        lvi12.SubItems.Add(((dblRearMod3TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi12 });

                        ListViewItem lvi13 = new System.Windows.Forms.ListViewItem("Mod Temp 4 4E", 0);
                        lvi13.SubItems.Add(dblRearMod4TempC.ToString("F1"));
                        lvi13.SubItems.Add(((dblRearMod4TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi13 });

                        ListViewItem lvi14 = new System.Windows.Forms.ListViewItem("Mod Temp 5 4E", 0);
                        lvi14.SubItems.Add(dblRearMod5TempC.ToString("F1"));
                        lvi14.SubItems.Add(((dblRearMod5TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi14 });

                        ListViewItem lvi15 = new System.Windows.Forms.ListViewItem("Mod Temp 6 4E", 0);
                        lvi15.SubItems.Add(dblRearMod6TempC.ToString("F1"));
                        lvi15.SubItems.Add(((dblRearMod6TempC * (9.0 / 5.0)) + 32.0).ToString("F1"));
                        this.lstViewBatteryTemperatures.Items.AddRange(new ListViewItem[] { lvi15 });
                        // Clearing both flags starts the wait for the next front and rear pair.
                        frontpackTempsCollected = false;
                        rearpackTempsCollected = false;
                    }
                    break;

                case 0xFEDA00: //PGN 0xFEDA00
                    // prepare firmware indicators
                    char[] firmwareID = new char[8];
                    StringBuilder strID = new StringBuilder();
                    // The 8 data bytes are copied one for one into chars, since Array copying
                    // widens byte to char. The firmware ID is therefore shown as 8 characters
                    // built from the raw bytes, and a zero byte becomes a NUL character in the
                    // string.
                    msg.DATA.CopyTo(firmwareID, 0);
                    strID.Append(firmwareID);

                    // For the charger (0x4C), the last two bytes of the ID are compared with two
                    // fixed pairs to tell the 30 Ah and 42 Ah chargers apart. When the detected
                    // size differs from the battery radio button selected on the form, a command
                    // is sent to switch the charger to the selected size. When they agree, nothing
                    // is sent.
                    if ((msg.ID & 0x00000ff) == 0x4C)
                    {
                        if (msg.DATA[7] == 0x30 && msg.DATA[6] == 0x33)
                        {
                            tbChargerAh.Text = "Charger 30 Ah";
                            if (rbchargerBattery42.Checked)
                                sendChargerCmd(ChargerCommands.TO42AH);
                        }
                        else if (msg.DATA[7] == 0x32 && msg.DATA[6] == 0x34)
                        {
                            tbChargerAh.Text = "Charger 42 Ah";
                            if (rbchargerBattery30.Checked)
                                sendChargerCmd(ChargerCommands.TO30AH);
                        }
                        else
                        {
                            // Any other pair shows "Unknown" and sends no command, but the
                            // firmware ID is still reported below.
                            tbChargerAh.Text = "Unknown";
                        }
                        FirmwareVersionIndicator(SourceAddresses.CHARGER_SA, true, strID.ToString());
                    }
                    // Each known source address maps to one SourceAddresses entry for the firmware
                    // display. The tests are independent ifs, but an address matches at most one
                    // of them, and frames from any other address change nothing. Addresses 0x41 to
                    // 0x43 are reported here as BMS board and cell-group entries, not as cell
                    // voltages.
                    if ((msg.ID & 0x00000ff) == 0x05)
                    {
                        FirmwareVersionIndicator(SourceAddresses.MC_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x17)
                    {
                        FirmwareVersionIndicator(SourceAddresses.IC_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x00)
                    {
                        FirmwareVersionIndicator(SourceAddresses.ICM_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x27)
                    {
                        FirmwareVersionIndicator(SourceAddresses.TILT_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x4D)
                    {
                        FirmwareVersionIndicator(SourceAddresses.FRONT_PACK_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x4E)
                    {
                        FirmwareVersionIndicator(SourceAddresses.REAR_PACK_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x40)
                    {
                        FirmwareVersionIndicator(SourceAddresses.BMS_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x41)
                    {
                        FirmwareVersionIndicator(SourceAddresses.BMS_BD0_CELLS1_5_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x42)
                    {
                        FirmwareVersionIndicator(SourceAddresses.BMS_BD0_CELLS6_10_SA, true, strID.ToString());
                    }
                    if ((msg.ID & 0x00000ff) == 0x43)
                    {
                        FirmwareVersionIndicator(SourceAddresses.BMS_BD1_CELLS11_15_SA, true, strID.ToString());
                    }
                    break;
		
		//PGN 0xFEE100
		case 0xFEE100: //PGN 0xFEE100
                    // Charger history is only read from source 0x4C.
                    if ((msg.ID & 0x000000FF) == 0x4C)
                    {
                        // DATA[0] is taken unscaled as the minimum battery voltage.
                        m_VX1NiBatteryVoltageMinimum = (int)msg.DATA[0];
                        // Additional charge is DATA[1] × 0.01, truncated by the int cast, so raw
                        // values below 100 store 0 and 250 stores 2.
                        m_VX1NiAdditionalCharge = (int)(msg.DATA[1] * 0.01);
                        // Lifetime Ah delivered is big-endian, with DATA[2] high and DATA[3] low,
                        // unlike the little-endian fields elsewhere: 0x01, 0x2C gives 300.
                        m_VX1NiLifeTimeChargerAHDelivered = ((msg.DATA[2] << 8) & 0xFF00);
                        m_VX1NiLifeTimeChargerAHDelivered |= (msg.DATA[3] & 0xFF);
                        uiChargerUpdate |= 2;
                        // Ah delivered in the current charge is DATA[4] quarters, truncated: raw
                        // 10 stores 2.
                        m_VX1NiAHDeliveredDuringCurrentCharge = (int)(msg.DATA[4] * 0.25);
                        byte terminationType;
                        byte terminationCode;
                        // DATA[7] is split into a type in the high nibble and a reason index in
                        // the low nibble; 0x23 selects the constant-voltage table at index 3.
                        terminationType = (byte)(msg.DATA[7] & 0xF0);
                        terminationCode = (byte)(msg.DATA[7] & 0x0F);
                        // Only types 0x10 to 0x40 pick a table; any other type leaves the last
                        // termination text unchanged. The low nibble indexes the table directly,
                        // so a code of 0..15 beyond a table's length throws
                        // IndexOutOfRangeException.
                        switch (terminationType)
                        {
                            case 0x10:
                                tbChargerLastTermination.Text = m_strChargerTerminationReasonCC[terminationCode];
                                break;
                            case 0x20:
                                tbChargerLastTermination.Text = m_strChargerTerminationReasonCV[terminationCode];
                                break;
                            case 0x30:
                                tbChargerLastTermination.Text = m_strChargerTerminationReasonEQ[terminationCode];
                                break;
                            case 0x40:
                                tbChargerLastTermination.Text = m_strChargerTerminationReasonOther[terminationCode];
                                break;
                        }
                    }
                    break;
		
		//PGN 0xFEF800
		case 0xFEF800: //PGN 0xFEF800
                    // Only source 0x4C is decoded for this PGN.
                    if ((msg.ID & 0x000000FF) == 0x4C)
                    {
                        // The opportunity charge count is little-endian in DATA[0..1]: 0xE8, 0x03
                        // gives 1000, shown with a " watts" suffix.
                        uiOpportunityChargeCount = (ushort)((msg.DATA[1] << 8) & 0xff00);
                        uiOpportunityChargeCount |= (ushort)(msg.DATA[0] & 0x00ff);
                        tbChargerPowerSettings.Text = uiOpportunityChargeCount.ToString() + " watts";
                        // The deep charge count is read the other way round, DATA[2] high and
                        // DATA[3] low, and is stored but not displayed here.
                        uiDeepChargeCount = (ushort)((msg.DATA[2] << 8) & 0xff00);
                        uiDeepChargeCount |= (ushort)(msg.DATA[3] & 0x00ff);
                    }
                    break;
		
		//PGN 0xFDF000
		case 0xFDF000: //PGN 0xFDF000
                    // The whole cell-voltage case runs while holding m_cellupdateSemaphore and
                    // releases it just before the break. Any other code waiting on the same
                    // semaphore therefore cannot see a board half written by this frame. WaitOne
                    // blocks the UI thread until the semaphore is available.
                    m_cellupdateSemaphore.WaitOne();
                    bool good;
                    // good is computed before any counter is reset below, so it reflects freshness
                    // as of before this frame. The sum box is refreshed only when all eight cell
                    // groups (two per board, four boards) have counters of 25 or less. Each
                    // group's counter is reset to 0 when that group's frame arrives.
                    good = (m_sBMSData.m_sBoards[0].m_iCell1_5StaleCounter <= 25) &&
                        (m_sBMSData.m_sBoards[0].m_iCell6_10StaleCounter <= 25) &&
                        (m_sBMSData.m_sBoards[1].m_iCell1_5StaleCounter <= 25) &&
                        (m_sBMSData.m_sBoards[1].m_iCell6_10StaleCounter <= 25) &&
                        (m_sBMSData.m_sBoards[2].m_iCell1_5StaleCounter <= 25) &&
                        (m_sBMSData.m_sBoards[2].m_iCell6_10StaleCounter <= 25) &&
                        (m_sBMSData.m_sBoards[3].m_iCell1_5StaleCounter <= 25) &&
                        (m_sBMSData.m_sBoards[3].m_iCell6_10StaleCounter <= 25);

                    // Addresses 0x41 to 0x48 are the eight cell groups in order. 0x41 and 0x42 are
                    // cells 1-5 and 6-10 of board 0, 0x43 and 0x44 those of board 1, 0x45 and 0x46
                    // of board 2, and 0x47 and 0x48 of board 3. They are displayed on tbLiCell1 to
                    // tbLiCell40 in that order.
                    if ((msg.ID & 0x000000FF) == 0x41)
                    {
                        int temp;
                        temp = 0;
                        // Each cell voltage is 12 bits. The top 8 bits come from one of DATA[0..4]
                        // and the low 4 from a nibble of DATA[5..7]: cells 1 and 2 share DATA[5],
                        // cells 3 and 4 share DATA[6], and cell 5 uses the low nibble of DATA[7].
                        // DATA[0] = 0xAB with DATA[5] = 0x0C gives 0xABC = 2748.
                        temp = (((int)msg.DATA[0]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5]) & 0x000f);
                        // At 1.5 mV per count, 2748 becomes 4.122 V.
                        m_sBMSData.m_sBoards[0].m_dblCell_1_Voltage = temp * 1.5E-3;  // cell 1 of 15

                        temp = 0;
                        temp = (((int)msg.DATA[1]) << 4) & 0x0ff0;
                        // Cell 2 takes the high nibble of DATA[5], so DATA[1] = 0xAB with DATA[5]
                        // = 0xC0 also gives 0xABC.
                        temp |= (((int)msg.DATA[5] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_2_Voltage = temp * 1.5E-3;  // cell 2 of 15

                        temp = 0;
                        temp = (((int)msg.DATA[2]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6]) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_3_Voltage = temp * 1.5E-3;  // cell 3 of 15

                        temp = 0;
                        temp = (((int)msg.DATA[3]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_4_Voltage = temp * 1.5E-3;  // cell 4 of 15

                        temp = 0;
                        temp = (((int)msg.DATA[4]) << 4) & 0x0ff0;
                        // The high nibble of DATA[7] is not used by any cell.
                        temp |= (((int)msg.DATA[7]) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_5_Voltage = temp * 1.5E-3;  // cell 5 of 15

                        // Reset stale counter because we received this packet
                        m_sBMSData.m_sBoards[0].m_iCell1_5StaleCounter = 0;

                        // Each box is given its value and the shared min/max limits from
                        // m_sLimits; every cell box call in this method passes true as the last
                        // argument.
                        UpdateCellVoltageControl(tbLiCell1, m_sBMSData.m_sBoards[0].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell2, m_sBMSData.m_sBoards[0].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell3, m_sBMSData.m_sBoards[0].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell4, m_sBMSData.m_sBoards[0].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell5, m_sBMSData.m_sBoards[0].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        // SumCellVoltages recomputes m_dblSumOfAllCellVoltages after each group.
                        // The sum box is written only when good, and otherwise keeps its previous
                        // text and colour.
                        SumCellVoltages();
                        // On a good frame the sum box background is also reset to the default
                        // colour.
                        if (good)
                        {
                            tbSumOfAllCellVoltages.Text = m_sBMSData.m_dblSumOfAllCellVoltages.ToString();
                            tbSumOfAllCellVoltages.BackColor = Control.DefaultBackColor;
                        }
                        // Bit 0 marks board 0's cells 1-5 group as seen. Its 6-10 group sets bit
                        // 1, and gbBMS0Status needs both.
                        uiBms0Update |= 1;
                    }
                    // Cells 6-10 of board 0 use exactly the same byte and nibble layout as cells
                    // 1-5.
                    if ((msg.ID & 0x000000FF) == 0x42)
                    {
                        int temp;
                        temp = 0;
                        temp = (((int)msg.DATA[0]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5]) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_6_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[1]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_7_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[2]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6]) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_8_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[3]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_9_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[4]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[7]) & 0x000f);
                        m_sBMSData.m_sBoards[0].m_dblCell_10_Voltage = temp * 1.5E-3;

                        // Reset stale counter because we received this packet
                        m_sBMSData.m_sBoards[0].m_iCell6_10StaleCounter = 0;

                        UpdateCellVoltageControl(tbLiCell6, m_sBMSData.m_sBoards[0].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell7, m_sBMSData.m_sBoards[0].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell8, m_sBMSData.m_sBoards[0].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell9, m_sBMSData.m_sBoards[0].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell10, m_sBMSData.m_sBoards[0].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        SumCellVoltages();
                        if (good)
                        {
                            tbSumOfAllCellVoltages.Text = m_sBMSData.m_dblSumOfAllCellVoltages.ToString();
                            tbSumOfAllCellVoltages.BackColor = Control.DefaultBackColor;
                        }
                        uiBms0Update |= 2;
                    }
                    // Board 1's first group uses the same layout to fill m_sBoards[1] cells 1-5
                    // and tbLiCell11 to tbLiCell15.
                    if ((msg.ID & 0x000000FF) == 0x43)
                    {
                        int temp;
                        temp = 0;
                        temp = (((int)msg.DATA[0]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5]) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_1_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[1]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_2_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[2]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6]) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_3_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[3]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_4_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[4]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[7]) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_5_Voltage = temp * 1.5E-3;
                        m_sBMSData.m_sBoards[1].m_iCell1_5StaleCounter = 0;

                        UpdateCellVoltageControl(tbLiCell11, m_sBMSData.m_sBoards[1].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell12, m_sBMSData.m_sBoards[1].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell13, m_sBMSData.m_sBoards[1].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell14, m_sBMSData.m_sBoards[1].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell15, m_sBMSData.m_sBoards[1].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        SumCellVoltages();
                        if (good)
                        {
                            tbSumOfAllCellVoltages.Text = m_sBMSData.m_dblSumOfAllCellVoltages.ToString();
                            tbSumOfAllCellVoltages.BackColor = Control.DefaultBackColor;
                        }
                        uiBms1Update |= 1;
                    }
                    // Board 1's cells 6-10 go to tbLiCell16 to tbLiCell20 and set bit 1 of
                    // uiBms1Update.
                    if ((msg.ID & 0x000000FF) == 0x44)
                    {
                        int temp;
                        temp = 0;
                        temp = (((int)msg.DATA[0]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5]) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_6_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[1]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_7_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[2]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6]) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_8_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[3]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_9_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[4]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[7]) & 0x000f);
                        m_sBMSData.m_sBoards[1].m_dblCell_10_Voltage = temp * 1.5E-3;
                        m_sBMSData.m_sBoards[1].m_iCell6_10StaleCounter = 0;

                        UpdateCellVoltageControl(tbLiCell16, m_sBMSData.m_sBoards[1].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell17, m_sBMSData.m_sBoards[1].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell18, m_sBMSData.m_sBoards[1].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell19, m_sBMSData.m_sBoards[1].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell20, m_sBMSData.m_sBoards[1].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        SumCellVoltages();
                        if (good)
                        {
                            tbSumOfAllCellVoltages.Text = m_sBMSData.m_dblSumOfAllCellVoltages.ToString();
                            tbSumOfAllCellVoltages.BackColor = Control.DefaultBackColor;
                        }
                        uiBms1Update |= 2;
                    }
                    // Board 2's cells 1-5 go to tbLiCell21 to tbLiCell25.
                    if ((msg.ID & 0x000000FF) == 0x45)
                    {
                        int temp;
                        temp = 0;
                        temp = (((int)msg.DATA[0]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5]) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_1_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[1]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_2_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[2]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6]) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_3_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[3]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_4_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[4]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[7]) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_5_Voltage = temp * 1.5E-3;
                        m_sBMSData.m_sBoards[2].m_iCell1_5StaleCounter = 0;

                        UpdateCellVoltageControl(tbLiCell21, m_sBMSData.m_sBoards[2].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell22, m_sBMSData.m_sBoards[2].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell23, m_sBMSData.m_sBoards[2].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell24, m_sBMSData.m_sBoards[2].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell25, m_sBMSData.m_sBoards[2].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        SumCellVoltages();
                        if (good)
                        {
                            tbSumOfAllCellVoltages.Text = m_sBMSData.m_dblSumOfAllCellVoltages.ToString();
                            tbSumOfAllCellVoltages.BackColor = Control.DefaultBackColor;
                        }
                        uiBms2Update |= 1;
                    }
                    // Board 2's cells 6-10 go to tbLiCell26 to tbLiCell30.
                    if ((msg.ID & 0x000000FF) == 0x46)
                    {
                        int temp;
                        temp = 0;
                        temp = (((int)msg.DATA[0]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5]) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_6_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[1]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_7_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[2]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6]) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_8_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[3]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_9_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[4]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[7]) & 0x000f);
                        m_sBMSData.m_sBoards[2].m_dblCell_10_Voltage = temp * 1.5E-3;
                        m_sBMSData.m_sBoards[2].m_iCell6_10StaleCounter = 0;

                        UpdateCellVoltageControl(tbLiCell26, m_sBMSData.m_sBoards[2].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell27, m_sBMSData.m_sBoards[2].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell28, m_sBMSData.m_sBoards[2].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell29, m_sBMSData.m_sBoards[2].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell30, m_sBMSData.m_sBoards[2].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        SumCellVoltages();
                        if (good)
                        {
                            tbSumOfAllCellVoltages.Text = m_sBMSData.m_dblSumOfAllCellVoltages.ToString();
                            tbSumOfAllCellVoltages.BackColor = Control.DefaultBackColor;
                        }
                        uiBms2Update |= 2;
                    }
                    // Board 3's cells 1-5 go to tbLiCell31 to tbLiCell35.
                    if ((msg.ID & 0x000000FF) == 0x47)
                    {
                        int temp;
                        temp = 0;
                        temp = (((int)msg.DATA[0]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5]) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_1_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[1]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_2_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[2]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6]) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_3_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[3]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_4_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[4]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[7]) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_5_Voltage = temp * 1.5E-3;
                        m_sBMSData.m_sBoards[3].m_iCell1_5StaleCounter = 0;

                        UpdateCellVoltageControl(tbLiCell31, m_sBMSData.m_sBoards[3].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell32, m_sBMSData.m_sBoards[3].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell33, m_sBMSData.m_sBoards[3].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell34, m_sBMSData.m_sBoards[3].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell35, m_sBMSData.m_sBoards[3].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        SumCellVoltages();
                        if (good)
                        {
                            tbSumOfAllCellVoltages.Text = m_sBMSData.m_dblSumOfAllCellVoltages.ToString();
                            tbSumOfAllCellVoltages.BackColor = Control.DefaultBackColor;
                        }
                        uiBms3Update |= 1;
                    }
                    // Board 3's cells 6-10 go to tbLiCell36 to tbLiCell40.
                    if ((msg.ID & 0x000000FF) == 0x48)
                    {
                        int temp;
                        temp = 0;
                        temp = (((int)msg.DATA[0]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5]) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_6_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[1]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[5] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_7_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[2]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6]) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_8_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[3]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[6] >> 4) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_9_Voltage = temp * 1.5E-3;

                        temp = 0;
                        temp = (((int)msg.DATA[4]) << 4) & 0x0ff0;
                        temp |= (((int)msg.DATA[7]) & 0x000f);
                        m_sBMSData.m_sBoards[3].m_dblCell_10_Voltage = temp * 1.5E-3;
                        m_sBMSData.m_sBoards[3].m_iCell6_10StaleCounter = 0;

                        UpdateCellVoltageControl(tbLiCell36, m_sBMSData.m_sBoards[3].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell37, m_sBMSData.m_sBoards[3].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell38, m_sBMSData.m_sBoards[3].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell39, m_sBMSData.m_sBoards[3].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        UpdateCellVoltageControl(tbLiCell40, m_sBMSData.m_sBoards[3].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                        SumCellVoltages();
                        if (good)
                        {
                            tbSumOfAllCellVoltages.Text = m_sBMSData.m_dblSumOfAllCellVoltages.ToString();
                            tbSumOfAllCellVoltages.BackColor = Control.DefaultBackColor;
                        }
                        uiBms3Update |= 2;
                    }
                    // Reached on every path through this case, because all the address tests above
                    // fall through to here.
                    m_cellupdateSemaphore.Release();
                    break;
		
		//PGN 0xFEF300
		case 0xFEF300: //PGN 0xFEF300
                    // The board summary case also runs under m_cellupdateSemaphore. The whole
                    // decode, including the default branch that writes all four boards, happens
                    // before Release.
                    m_cellupdateSemaphore.WaitOne();
                    // Summary frames come from source 0x40; the board they describe is given
                    // inside the frame, not by the address.
                    if ((msg.ID & 0x000000FF) == 0x40)
                    {
                        // Retrieve global values
                        int boardNumber;
                        int lowBoardTemp;
                        int hiBoardTemp;
                        int ambientTemp;
                        int temp;
                        int hiCellNumber;
                        int loCellNumber;

                        // The high nibble of DATA[7] selects the board and bit 3 is the PTC flag:
                        // DATA[7] = 0x28 means board 2 with the flag set.
                        boardNumber = (((int)msg.DATA[7] >> 4) & 0x0f);
                        int ptc, put;
                        ptc = (((int)msg.DATA[7]) & 0x8);
                        // The low, high and ambient board temperatures in DATA[0..2] are whole
                        // degrees, unscaled.
                        lowBoardTemp = ((int)msg.DATA[0]);
                        hiBoardTemp = ((int)msg.DATA[1]);
                        ambientTemp = ((int)msg.DATA[2]);

                        temp = 0;
                        // The highest cell voltage is 12 bits, with the low nibble of DATA[4]
                        // above DATA[3], and the high nibble of DATA[4] names the cell. DATA[3] =
                        // 0x34 and DATA[4] = 0x5A give 0xA34 = 2612, which is 3.918 V at 1.5 mV
                        // per count, for cell 5.
                        temp = (((int)msg.DATA[4]) << 8) & 0x0f00;
                        temp |= (((int)msg.DATA[3]) & 0x00ff);
                        hiCellNumber = (((int)msg.DATA[4]) >> 4) & 0x0f;

                        put = 0;
                        // The lowest cell voltage and its cell number use the same layout in
                        // DATA[5] and DATA[6].
                        put = (((int)msg.DATA[6]) << 8) & 0x0f00;
                        put |= (((int)msg.DATA[5]) & 0x00ff);
                        loCellNumber = (((int)msg.DATA[6]) >> 4) & 0x0f;

                        // Switch (case) on board address
                        switch (boardNumber)
                        {
                            // Boards 0 to 3 each get identical handling on their own set of
                            // controls. Each stores the values, shows them on the board tab and
                            // the BMS summary boxes, resets its three stale counters and colours
                            // its PTC box.
                            case 0:
                                m_sBMSData.m_sBoards[0].m_dblCell_Hi_Value = temp * 1.5E-3;
                                m_sBMSData.m_sBoards[0].m_dblCell_Lo_Value = put * 1.5E-3;
                                m_sBMSData.m_sBoards[0].m_iLowBoardTemp = lowBoardTemp;
                                m_sBMSData.m_sBoards[0].m_iHiBoardTemp = hiBoardTemp;
                                m_sBMSData.m_sBoards[0].m_iAmbientTemp = ambientTemp;
                                m_sBMSData.m_sBoards[0].m_iHiCellNumber = hiCellNumber;
                                m_sBMSData.m_sBoards[0].m_iLoCellNumber = loCellNumber;
                                // The hi/lo voltages go through the same limit check as the single
                                // cells.
                                UpdateCellVoltageControl(tbLiBD0HiVolts, m_sBMSData.m_sBoards[0].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                                UpdateCellVoltageControl(tbLiBD0LoVolts, m_sBMSData.m_sBoards[0].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                                tbLiBD0HiTemp.Text = m_sBMSData.m_sBoards[0].m_iHiBoardTemp.ToString();
                                tbLiBD0LoTemp.Text = m_sBMSData.m_sBoards[0].m_iLowBoardTemp.ToString();
                                tbLiBD0AmbTemp.Text = m_sBMSData.m_sBoards[0].m_iAmbientTemp.ToString();
                                // The summary boxes copy the text just written to the board tab
                                // boxes, so they have to be set after them.
                                tbBMS0hv.Text = tbLiBD0HiVolts.Text;
                                tbBMS0lv.Text = tbLiBD0LoVolts.Text;
                                tbBMS0lt.Text = tbLiBD0LoTemp.Text;
                                tbBMS0ht.Text = tbLiBD0HiTemp.Text;
                                tbBMS0at.Text = tbLiBD0AmbTemp.Text;
                                // to colour the BMS slave temperature readings if the value goes above 50 C
                                tbLiBD0AmbTemp.BackColor = Control.DefaultBackColor;
                                // Colours are reset first, so a temperature that has come back to
                                // 50 or below loses its red. Only readings above 50 turn the high
                                // or low temperature box red; the ambient box is reset but never
                                // turned red.
                                tbLiBD0LoTemp.BackColor = Control.DefaultBackColor;
                                tbLiBD0HiTemp.BackColor = Control.DefaultBackColor;
                                if (m_sBMSData.m_sBoards[0].m_iHiBoardTemp > 50) tbLiBD0HiTemp.BackColor = System.Drawing.Color.Red;
                                if (m_sBMSData.m_sBoards[0].m_iLowBoardTemp > 50) tbLiBD0LoTemp.BackColor = System.Drawing.Color.Red;
                                // Cell numbers are the raw 0..15 nibbles, shown as "Cell n".
                                lblLiBoard0HiVCellNum.Text = "Cell " + m_sBMSData.m_sBoards[0].m_iHiCellNumber.ToString();
                                lblLiBoard0LoVCellNum.Text = "Cell " + m_sBMSData.m_sBoards[0].m_iLoCellNumber.ToString();
                                // Resetting all three stale counters marks this board's summary as
                                // fresh.
                                m_sBMSData.m_sBoards[0].m_iHiLoCellVoltageStaleCounter = 0;
                                m_sBMSData.m_sBoards[0].m_iHiLoCellNumberStaleCounter = 0;
                                m_sBMSData.m_sBoards[0].m_iBoardTempStaleCounter = 0;
                                // bms PTC alert
                                if (ptc == 8)
                                {
                                    // With bit 3 of DATA[7] set the box shows "Hot" on red; with
                                    // it clear the box shows blank text on green.
                                    tbbmsPTC0.Text = "Hot";
                                    tbbmsPTC0.BackColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    tbbmsPTC0.Text = "  ";
                                    tbbmsPTC0.BackColor = System.Drawing.Color.Green;
                                }
                                break;
                            case 1:
                                m_sBMSData.m_sBoards[1].m_dblCell_Hi_Value = temp * 1.5E-3;
                                m_sBMSData.m_sBoards[1].m_dblCell_Lo_Value = put * 1.5E-3;
                                m_sBMSData.m_sBoards[1].m_iLowBoardTemp = lowBoardTemp;
                                m_sBMSData.m_sBoards[1].m_iHiBoardTemp = hiBoardTemp;
                                m_sBMSData.m_sBoards[1].m_iAmbientTemp = ambientTemp;
                                m_sBMSData.m_sBoards[1].m_iHiCellNumber = hiCellNumber;
                                m_sBMSData.m_sBoards[1].m_iLoCellNumber = loCellNumber;
                                UpdateCellVoltageControl(tbLiBD1HiVolts, m_sBMSData.m_sBoards[1].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                                UpdateCellVoltageControl(tbLiBD1LoVolts, m_sBMSData.m_sBoards[1].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                                // Board 1 sets its cell-number labels before its temperature
                                // boxes. The order differs from board 0, but no step depends on
                                // it.
                                lblLiBoard1HiVCellNum.Text = "Cell " + m_sBMSData.m_sBoards[1].m_iHiCellNumber.ToString();
                                lblLiBoard1LoVCellNum.Text = "Cell " + m_sBMSData.m_sBoards[1].m_iLoCellNumber.ToString();
                                tbLiBD1HiTemp.Text = m_sBMSData.m_sBoards[1].m_iHiBoardTemp.ToString();
                                tbLiBD1LoTemp.Text = m_sBMSData.m_sBoards[1].m_iLowBoardTemp.ToString();
                                tbLiBD1AmbTemp.Text = m_sBMSData.m_sBoards[1].m_iAmbientTemp.ToString();
                                tbBMS1hv.Text = tbLiBD1HiVolts.Text;
                                tbBMS1lv.Text = tbLiBD1LoVolts.Text;
                                tbBMS1lt.Text = tbLiBD1LoTemp.Text;
                                tbBMS1ht.Text = tbLiBD1HiTemp.Text;
                                tbBMS1at.Text = tbLiBD1AmbTemp.Text;
                                // to colour the BMS slave temperature readings if the value goes above 50 C
                                tbLiBD1AmbTemp.BackColor = Control.DefaultBackColor;
                                tbLiBD1LoTemp.BackColor = Control.DefaultBackColor;
                                tbLiBD1HiTemp.BackColor = Control.DefaultBackColor;
                                if (m_sBMSData.m_sBoards[1].m_iHiBoardTemp > 50) tbLiBD1HiTemp.BackColor = System.Drawing.Color.Red;
                                if (m_sBMSData.m_sBoards[1].m_iLowBoardTemp > 50) tbLiBD1LoTemp.BackColor = System.Drawing.Color.Red;
                                m_sBMSData.m_sBoards[1].m_iHiLoCellVoltageStaleCounter = 0;
                                m_sBMSData.m_sBoards[1].m_iHiLoCellNumberStaleCounter = 0;
                                m_sBMSData.m_sBoards[1].m_iBoardTempStaleCounter = 0;
                                // bms PTC alert
                                if (ptc == 8)
                                {
                                    tbbmsPTC1.Text = "Hot";
                                    tbbmsPTC1.BackColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    tbbmsPTC1.Text = "  ";
                                    tbbmsPTC1.BackColor = System.Drawing.Color.Green;
                                }
                                break;
                            case 2:
                                m_sBMSData.m_sBoards[2].m_dblCell_Hi_Value = temp * 1.5E-3;
                                m_sBMSData.m_sBoards[2].m_dblCell_Lo_Value = put * 1.5E-3;
                                m_sBMSData.m_sBoards[2].m_iLowBoardTemp = lowBoardTemp;
                                m_sBMSData.m_sBoards[2].m_iHiBoardTemp = hiBoardTemp;
                                m_sBMSData.m_sBoards[2].m_iAmbientTemp = ambientTemp;
                                m_sBMSData.m_sBoards[2].m_iHiCellNumber = hiCellNumber;
                                m_sBMSData.m_sBoards[2].m_iLoCellNumber = loCellNumber;
                                UpdateCellVoltageControl(tbLiBD2HiVolts, m_sBMSData.m_sBoards[2].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                                UpdateCellVoltageControl(tbLiBD2LoVolts, m_sBMSData.m_sBoards[2].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                                lblLiBoard2HiVCellNum.Text = "Cell " + m_sBMSData.m_sBoards[2].m_iHiCellNumber.ToString();
                                lblLiBoard2LoVCellNum.Text = "Cell " + m_sBMSData.m_sBoards[2].m_iLoCellNumber.ToString();
                                tbLiBD2HiTemp.Text = m_sBMSData.m_sBoards[2].m_iHiBoardTemp.ToString();
                                tbLiBD2LoTemp.Text = m_sBMSData.m_sBoards[2].m_iLowBoardTemp.ToString();
                                tbLiBD2AmbTemp.Text = m_sBMSData.m_sBoards[2].m_iAmbientTemp.ToString();
                                tbBMS2hv.Text = tbLiBD2HiVolts.Text;
                                tbBMS2lv.Text = tbLiBD2LoVolts.Text;
                                tbBMS2lt.Text = tbLiBD2LoTemp.Text;
                                tbBMS2ht.Text = tbLiBD2HiTemp.Text;
                                tbBMS2at.Text = tbLiBD2AmbTemp.Text;
                                // to colour the BMS slave temperature readings if the value goes above 50 C
                                tbLiBD2AmbTemp.BackColor = Control.DefaultBackColor;
                                tbLiBD2LoTemp.BackColor = Control.DefaultBackColor;
                                tbLiBD2HiTemp.BackColor = Control.DefaultBackColor;
                                if (m_sBMSData.m_sBoards[2].m_iHiBoardTemp > 50) tbLiBD2HiTemp.BackColor = System.Drawing.Color.Red;
                                if (m_sBMSData.m_sBoards[2].m_iLowBoardTemp > 50) tbLiBD2LoTemp.BackColor = System.Drawing.Color.Red;
                                m_sBMSData.m_sBoards[2].m_iHiLoCellVoltageStaleCounter = 0;
                                m_sBMSData.m_sBoards[2].m_iHiLoCellNumberStaleCounter = 0;
                                m_sBMSData.m_sBoards[2].m_iBoardTempStaleCounter = 0;
                                // bms PTC alert
                                if (ptc == 8)
                                {
                                    tbbmsPTC2.Text = "Hot";
                                    tbbmsPTC2.BackColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    tbbmsPTC2.Text = "  ";
                                    tbbmsPTC2.BackColor = System.Drawing.Color.Green;
                                }
                                break;
                            case 3:
                                m_sBMSData.m_sBoards[3].m_dblCell_Hi_Value = temp * 1.5E-3;
                                m_sBMSData.m_sBoards[3].m_dblCell_Lo_Value = put * 1.5E-3;
                                m_sBMSData.m_sBoards[3].m_iLowBoardTemp = lowBoardTemp;
                                m_sBMSData.m_sBoards[3].m_iHiBoardTemp = hiBoardTemp;
                                m_sBMSData.m_sBoards[3].m_iAmbientTemp = ambientTemp;
                                m_sBMSData.m_sBoards[3].m_iHiCellNumber = hiCellNumber;
                                m_sBMSData.m_sBoards[3].m_iLoCellNumber = loCellNumber;
                                UpdateCellVoltageControl(tbLiBD3HiVolts, m_sBMSData.m_sBoards[3].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                                UpdateCellVoltageControl(tbLiBD3LoVolts, m_sBMSData.m_sBoards[3].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, true);
                                lblLiBoard3HiVCellNum.Text = "Cell " + m_sBMSData.m_sBoards[3].m_iHiCellNumber.ToString();
                                lblLiBoard3LoVCellNum.Text = "Cell " + m_sBMSData.m_sBoards[3].m_iLoCellNumber.ToString();
                                tbLiBD3HiTemp.Text = m_sBMSData.m_sBoards[3].m_iHiBoardTemp.ToString();
                                tbLiBD3LoTemp.Text = m_sBMSData.m_sBoards[3].m_iLowBoardTemp.ToString();
                                tbLiBD3AmbTemp.Text = m_sBMSData.m_sBoards[3].m_iAmbientTemp.ToString();
                                tbBMS3hv.Text = tbLiBD3HiVolts.Text;
                                tbBMS3lv.Text = tbLiBD3LoVolts.Text;
                                tbBMS3lt.Text = tbLiBD3LoTemp.Text;
                                tbBMS3ht.Text = tbLiBD3HiTemp.Text;
                                tbBMS3at.Text = tbLiBD3AmbTemp.Text;
                                // to colour the BMS slave temperature readings if the value goes above 50 C
                                tbLiBD3AmbTemp.BackColor = Control.DefaultBackColor;
                                tbLiBD3LoTemp.BackColor = Control.DefaultBackColor;
                                tbLiBD3HiTemp.BackColor = Control.DefaultBackColor;
                                if (m_sBMSData.m_sBoards[3].m_iHiBoardTemp > 50) tbLiBD3HiTemp.BackColor = System.Drawing.Color.Red;
                                if (m_sBMSData.m_sBoards[3].m_iLowBoardTemp > 50) tbLiBD3LoTemp.BackColor = System.Drawing.Color.Red;
                                m_sBMSData.m_sBoards[3].m_iHiLoCellVoltageStaleCounter = 0;
                                m_sBMSData.m_sBoards[3].m_iHiLoCellNumberStaleCounter = 0;
                                m_sBMSData.m_sBoards[3].m_iBoardTempStaleCounter = 0;
                                if (ptc == 8)
                                {
                                    tbbmsPTC3.Text = "Hot";
                                    tbbmsPTC3.BackColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    tbbmsPTC3.Text = "  ";
                                    tbbmsPTC3.BackColor = System.Drawing.Color.Green;
                                }
                                break;
                            // A board number of 4 to 15 writes all four boards. The hi/lo voltages
                            // are set to the fixed value 9.999, and the temperatures and cell
                            // numbers are copied from the frame. No controls or stale counters are
                            // touched in this branch, so the displays keep their previous values.
                            default:
                                m_sBMSData.m_sBoards[0].m_dblCell_Hi_Value = 9.999;
                                m_sBMSData.m_sBoards[0].m_dblCell_Lo_Value = 9.999;
                                m_sBMSData.m_sBoards[0].m_iLowBoardTemp = lowBoardTemp;
                                m_sBMSData.m_sBoards[0].m_iHiBoardTemp = hiBoardTemp;
                                m_sBMSData.m_sBoards[0].m_iAmbientTemp = ambientTemp;
                                m_sBMSData.m_sBoards[0].m_iHiCellNumber = hiCellNumber;
                                m_sBMSData.m_sBoards[0].m_iLoCellNumber = loCellNumber;

                                m_sBMSData.m_sBoards[1].m_dblCell_Hi_Value = 9.999;
                                m_sBMSData.m_sBoards[1].m_dblCell_Lo_Value = 9.999;
                                m_sBMSData.m_sBoards[1].m_iLowBoardTemp = lowBoardTemp;
                                m_sBMSData.m_sBoards[1].m_iHiBoardTemp = hiBoardTemp;
                                m_sBMSData.m_sBoards[1].m_iAmbientTemp = ambientTemp;
                                m_sBMSData.m_sBoards[1].m_iHiCellNumber = hiCellNumber;
                                m_sBMSData.m_sBoards[1].m_iLoCellNumber = loCellNumber;

                                m_sBMSData.m_sBoards[2].m_dblCell_Hi_Value = 9.999;
                                m_sBMSData.m_sBoards[2].m_dblCell_Lo_Value = 9.999;
                                m_sBMSData.m_sBoards[2].m_iLowBoardTemp = lowBoardTemp;
                                m_sBMSData.m_sBoards[2].m_iHiBoardTemp = hiBoardTemp;
                                m_sBMSData.m_sBoards[2].m_iAmbientTemp = ambientTemp;
                                m_sBMSData.m_sBoards[2].m_iHiCellNumber = hiCellNumber;
                                m_sBMSData.m_sBoards[2].m_iLoCellNumber = loCellNumber;

                                m_sBMSData.m_sBoards[3].m_dblCell_Hi_Value = 9.999;
                                m_sBMSData.m_sBoards[3].m_dblCell_Lo_Value = 9.999;
                                m_sBMSData.m_sBoards[3].m_iLowBoardTemp = lowBoardTemp;
                                m_sBMSData.m_sBoards[3].m_iHiBoardTemp = hiBoardTemp;
                                m_sBMSData.m_sBoards[3].m_iAmbientTemp = ambientTemp;
                                m_sBMSData.m_sBoards[3].m_iHiCellNumber = hiCellNumber;
                                m_sBMSData.m_sBoards[3].m_iLoCellNumber = loCellNumber;
                                break;
                        }
                    }
                    // Released after both the known-board and default paths, and also when the
                    // address was not 0x40.
                    m_cellupdateSemaphore.Release();
                    break;
		
		//PGN 0xFEE200
		case 0xFEE200: //PGN 0xFEE200
                    // Charger mode handling also holds m_cellupdateSemaphore for the whole case.
                    m_cellupdateSemaphore.WaitOne();
                    if ((msg.ID & 0x000000FF) == 0x4C)
                    {
                        m_ui8ChargerMode = (ChargerModes)0xf;
                        // In NORMAL mode without the VX1NI choice, the mode text first reads "Off
                        // Line"; the switch below overwrites it for the four recognised modes.
                        if ((m_enBikeMode == BikeMode.NORMAL) && (!(rbVX1NIBikeChoice.Checked)))
                            tbChargerMode.Text = "Off Line";
                        // The mode is the low five bits of DATA[7], a value of 0..31, cast to
                        // ChargerModes.
                        m_ui8ChargerMode = (ChargerModes)(msg.DATA[7] & 0x1F);

                        // Clear background colors:
                        cbLiEndOfChargeMode.BackColor = Color.White;
                        // All four mode boxes are whitened and unchecked first, so at most one is
                        // checked after this frame.
                        cbLiConstantCurrentChargeMode.BackColor = Color.White;
                        cbLiConstantVoltageChargeMode.BackColor = Color.White;
                        cbLiEqualizationChargeMode.BackColor = Color.White;
                        cbLiEndOfChargeMode.CheckState = CheckState.Unchecked;
                        cbLiConstantCurrentChargeMode.CheckState = CheckState.Unchecked;
                        cbLiConstantVoltageChargeMode.CheckState = CheckState.Unchecked;
                        cbLiEqualizationChargeMode.CheckState = CheckState.Unchecked;

                        // Any mode other than CONSTANT_POWER, including unrecognised codes, puts
                        // the bike into CHARGING and lights the plug and charging lamps. CHARGING
                        // then changes which source feeds the bus voltage boxes in the 0xFEF100
                        // case.
                        if (m_ui8ChargerMode != ChargerModes.CONSTANT_POWER)
                        {
                            m_enBikeMode = BikeMode.CHARGING;
                            SetVX1NiInstrumentPanelPlugIndicator(true);
                            SetVX1NiInstrumentPanelBatteryChargingInProgressIndicator(true);
                        }
                        else
                        {
                            // For CONSTANT_POWER the bike returns to NORMAL unless it is
                            // calibrating; calibration is left only by the go-state rule in the
                            // 0xFF0500 case.
                            if (m_enBikeMode != BikeMode.CALIBRATION)
                                m_enBikeMode = BikeMode.NORMAL;
                        }
                        // Each recognised mode checks its box and sets a short text. Any other
                        // value, CONSTANT_POWER included, takes the default branch, which unchecks
                        // the boxes and turns the plug and charging lamps off. For an unrecognised
                        // code the lamps just lit above go off again, while the bike mode stays
                        // CHARGING.
                        switch (m_ui8ChargerMode)
                        {
                            case ChargerModes.CONSTANT_CURRENT:
                                cbLiConstantCurrentChargeMode.CheckState = CheckState.Checked;
                                tbChargerMode.Text = "Const Curr";
                                break;
                            case ChargerModes.CONSTANT_VOLTAGE:
                                cbLiConstantVoltageChargeMode.CheckState = CheckState.Checked;
                                tbChargerMode.Text = "Const Volt";
                                break;
                            case ChargerModes.EQUALIZATION:
                                cbLiEqualizationChargeMode.CheckState = CheckState.Checked;
                                tbChargerMode.Text = "EQ";
                                break;
                            case ChargerModes.END_CHARGE:
                                cbLiEndOfChargeMode.CheckState = CheckState.Checked;
                                tbChargerMode.Text = "Complete";
                                break;
                            default:
                                cbLiEndOfChargeMode.CheckState = CheckState.Unchecked;
                                cbLiConstantCurrentChargeMode.CheckState = CheckState.Unchecked;
                                cbLiConstantVoltageChargeMode.CheckState = CheckState.Unchecked;
                                cbLiEqualizationChargeMode.CheckState = CheckState.Unchecked;
                                SetVX1NiInstrumentPanelPlugIndicator(false);
                                SetVX1NiInstrumentPanelBatteryChargingInProgressIndicator(false);
                                break;
                        }
                    }
                    else
                    {
                    }
                    m_cellupdateSemaphore.Release();
                    break;
		
		//PGN 0xFF0F00
		case 0xFF0F00: //PGN 0xFF0F00
                    // Source 0x00 carries the lamp tell-tales and source 0x80 the tilt sensors;
                    // frames from both set ICM bit 1 below.
                    if ((msg.ID & 0x000000FF) == 0x00)
                    {
                        byte blinkState;
                        blinkState = 0;
                        // Each lamp code is two bits. In DATA[0], bits 0-1 are the left turn
                        // signal, 2-3 the position lamps, 4-5 the side stand and 6-7 the low beam.
                        // In DATA[1], bits 0-1 are the main beam and bits 4-5 the right turn
                        // signal; bits 2-3 and 6-7 of DATA[1] are not read.
                        blinkState = (byte)(msg.DATA[0] & 0x03);
                        VX1NiLeftTurnIndicator = GetTellTaleStatus((byte)blinkState);
                        // Only the turn signals call SetBlinkerTimer here and have a FLASHING
                        // handler. For the other lamps a flashing code leaves the lamp as it was.
                        SetBlinkerTimer();
                        if (VX1NiLeftTurnIndicator == TellTaleStates.ON)
                        {
                            SetVX1NiInstrumentPanelLeftTurnSignal(true);
                        }
                        else if (VX1NiLeftTurnIndicator == TellTaleStates.OFF)
                        {
                            SetVX1NiInstrumentPanelLeftTurnSignal(false);
                        }
                        else if (VX1NiLeftTurnIndicator == TellTaleStates.FLASHING)
                        {
                            // FLASHING hands the left lamp to
                            // FlashVX1NiInstrumentPanelLeftBlinker; the steady states set it
                            // directly.
                            FlashVX1NiInstrumentPanelLeftBlinker();
                        }

                        // The position, side stand, low beam and main beam lamps only respond to
                        // steady ON or OFF.
                        blinkState = (byte)((msg.DATA[0] >> 2) & 0x03);
                        VX1NiPositionLampIndicator = GetTellTaleStatus((byte)blinkState);
                        if (VX1NiPositionLampIndicator == TellTaleStates.ON)
                        {
                            SetVX1NiInstrumentPanelParkLamps(true);
                        }
                        else if (VX1NiPositionLampIndicator == TellTaleStates.OFF)
                        {
                            SetVX1NiInstrumentPanelParkLamps(false);
                        }
                        else if (VX1NiPositionLampIndicator == TellTaleStates.FLASHING)
                        {
                        }


                        blinkState = (byte)((msg.DATA[0] >> 4) & 0x03);
                        VX1NiKickStandIndicator = GetTellTaleStatus((byte)blinkState);
                        if (VX1NiKickStandIndicator == TellTaleStates.ON)
                        {
                            SetVX1NiInstrumentPanelKickStandIndicator(true);
                        }
                        else if (VX1NiKickStandIndicator == TellTaleStates.OFF)
                        {
                            SetVX1NiInstrumentPanelKickStandIndicator(false);
                        }
                        else if (VX1NiKickStandIndicator == TellTaleStates.FLASHING)
                        {
                        }

                        blinkState = (byte)((msg.DATA[0] >> 6) & 0x03);
                        VX1NiLowBeamIndicator = GetTellTaleStatus((byte)blinkState);
                        if (VX1NiLowBeamIndicator == TellTaleStates.ON)
                        {
                            SetVX1NiInstrumentPanelLowBeamIndicator(true);
                        }
                        else if (VX1NiLowBeamIndicator == TellTaleStates.OFF)
                        {
                            SetVX1NiInstrumentPanelLowBeamIndicator(false);
                        }
                        else if (VX1NiLowBeamIndicator == TellTaleStates.FLASHING)
                        {
                        }

                        blinkState = (byte)(msg.DATA[1] & 0x03);
                        VX1NiMainBeamIndicator = GetTellTaleStatus((byte)blinkState);
                        if (VX1NiMainBeamIndicator == TellTaleStates.ON)
                        {
                            SetVX1NiInstrumentPanelHiBeamIndicator(true);
                        }
                        else if (VX1NiMainBeamIndicator == TellTaleStates.OFF)
                        {
                            SetVX1NiInstrumentPanelHiBeamIndicator(false);
                        }
                        else if (VX1NiMainBeamIndicator == TellTaleStates.FLASHING)
                        {
                        }

                        // The right turn signal mirrors the left one, calling SetBlinkerTimer
                        // again and using its own flash helper.
                        blinkState = (byte)((msg.DATA[1] >> 4) & 0x03);
                        VX1NiRightTurnIndicator = GetTellTaleStatus((byte)blinkState);
                        SetBlinkerTimer();
                        if (VX1NiRightTurnIndicator == TellTaleStates.ON)
                        {
                            SetVX1NiInstrumentPanelRightBlinker(true);
                        }
                        else if (VX1NiRightTurnIndicator == TellTaleStates.OFF)
                        {
                            SetVX1NiInstrumentPanelRightBlinker(false);
                        }
                        else if (VX1NiRightTurnIndicator == TellTaleStates.FLASHING)
                        {
                            FlashVX1NiInstrumentPanelRightBlinker();
                        }
                    }
                    else if ((msg.ID & 0x000000FF) == 0x80)
                    {
                        // The raw roll reading is little-endian in DATA[6..7] and is kept in
                        // m_horizontalSensor.
                        m_horizontalSensor = (msg.DATA[7] << 8) + msg.DATA[6];
                        // Maps the raw reading linearly to degrees: 1417 gives 90, 2048 gives 0
                        // and 786 gives 180. The int cast truncates toward zero before display.
                        double val1 = 90.0 - 90.0 * (((double)m_horizontalSensor - 1417.0) / 631.0);
                        Roll.MainIndicator.Value = (int)val1;
                        tbRoll.Text = ((int)val1).ToString();
                        Int16 val;
                        // The calibrated roll is a signed 16-bit value from DATA[0..1], mirrored
                        // as 2048 - val before the same mapping, so val = 631 gives 90 and val = 0
                        // gives 0. Raw values above 0x7FFF become negative in the Int16 cast.
                        val = (Int16)((msg.DATA[1] << 8) + msg.DATA[0]);
                        val1 = 90.0 - 90.0 * (((2048.0 - val) - 1417.0) / 631.0);
                        tbCalRoll.Text = ((int)val1).ToString();
                        // Pitch uses DATA[2..3] for the raw value and DATA[4..5] for the
                        // calibrated one, with the same formulas as roll.
                        m_verticleSensor = (ushort)((msg.DATA[3] << 8) + msg.DATA[2]);
                        double val2 = 90.0 - 90.0 * (((double)m_verticleSensor - 1417.0) / 631.0);
                        Level.MainIndicator.Value = (int)val2;
                        tbPitch.Text = ((int)val2).ToString();
                        Int16 val3;
                        val3 = (Int16)((msg.DATA[5] << 8) + msg.DATA[4]);
                        val2 = 90.0 - 90.0 * (((2048.0 - val3) - 1417.0) / 631.0);
                        tbCalPitch.Text = ((int)val2).ToString();
                        // The lock and unlock states are single bits of DATA[6], which also
                        // supplies the low byte of the raw roll reading. They are stored as 0 or
                        // the bit value itself (0x02 or 0x04), not as 0/1.
                        m_CanIoLockStatus = (byte)(msg.DATA[6] & 0x02);
                        m_CanIoUnlockStatus = (byte)(msg.DATA[6] & 0x04);

                    }
                    // Set for any source address of this PGN.
                    uiIcmUpdate |= 2;
                    break;
			
			} // end switch

            // handle colors of any group boxes
            if (uiMCUpdate == 3)
            {
                // Each status box turns green once its device's flag holds all expected bits: 3
                // for two-message devices and 1 for the IC. This method only adds bits and does
                // not clear them (uiIcUpdate is assigned, not OR'ed), so a box stays green while
                // its flag stays complete. The motor controller needs bit 1 from 0xFF0500 and bit
                // 0 from 0xFEF100. ForeColor is set only on the green path.
                gbMotorControlStatus.BackColor = Color.Green;
                gbMotorControlStatus.ForeColor = Color.Black;
            }
            else
                gbMotorControlStatus.BackColor = Color.Red;

            // ICM: bit 0 comes from 0xF00300 and bit 1 from 0xFF0F00.
            if (uiIcmUpdate == 3)
            {
                gbIcmStatus.BackColor = Color.Green;
                gbIcmStatus.ForeColor = Color.Black;
            }
            else
                gbIcmStatus.BackColor = Color.Red;

            // IC: set only by a 0xFEE600 frame from source 0x17.
            if (uiIcUpdate == 1)
            {
                gbIcStatus.BackColor = Color.Green;
                gbIcStatus.ForeColor = Color.Black;
            }
            else
                gbIcStatus.BackColor = Color.Red;

            // Charger: bit 0 comes from 0xFEF700; bit 1 comes from 0xFEE000 or 0xFEE100 from
            // source 0x4C, or from 0xFEF700 with the VX1NI choice.
            if (uiChargerUpdate == 3)
            {
                gbChargerStatus.BackColor = Color.Green;
                gbChargerStatus.ForeColor = Color.Black;
            }
            else
                gbChargerStatus.BackColor = Color.Red;

            // Board 0 needs both 0x41 and 0x42; boards 1 to 3 follow with 0x43/0x44, 0x45/0x46 and
            // 0x47/0x48.
            if (uiBms0Update == 3)
            {
                gbBMS0Status.BackColor = Color.Green;
                gbBMS0Status.ForeColor = Color.Black;
            }
            else
                gbBMS0Status.BackColor = Color.Red;

            if (uiBms1Update == 3)
            {
                gbBMS1Status.BackColor = Color.Green;
                gbBMS1Status.ForeColor = Color.Black;
            }
            else
                gbBMS1Status.BackColor = Color.Red;

            if (uiBms2Update == 3)
            {
                gbBMS2Status.BackColor = Color.Green;
                gbBMS2Status.ForeColor = Color.Black;
            }
            else
                gbBMS2Status.BackColor = Color.Red;

            if (uiBms3Update == 3)
            {
                gbBMS3Status.BackColor = Color.Green;
                gbBMS3Status.ForeColor = Color.Black;
            }
            else
                gbBMS3Status.BackColor = Color.Red;

            // Battery temperatures: the front pack (0x4D) sets bit 0 and the rear pack (0x4E) sets
            // bit 1, both from 0xFEF600.
            if (uiTempUpdate == 3)
            {
                gbBatteryTemperatures.BackColor = Color.Green;
                gbBatteryTemperatures.ForeColor = Color.Black;
            }
            else
                gbBatteryTemperatures.BackColor = Color.Red;
            }
            else
            {
                // For every other model the custom-PGN watch is repeated with a 24-bit mask, again
                // before the ID switch, and its source address and byte index rules are the same
                // as above.
                if (m_bScanCustomPGN)
                {
                    uint customPGN = (pgnprocessor.GetPGNCode << 8) & 0xffffff;
                    if ((msg.ID & 0xffffff) == customPGN)
                    {
                        if ((msg.ID & 0x000000FF) == pgnprocessor.GetSourceAddress)
                        {
                            double customValue = msg.DATA[pgnprocessor.GetByteNumber] * pgnprocessor.GetScaleFactor;
                            tbCustomPGNValue.Text = customValue.ToString();
                        }
                    }
                }
                // Other models are decoded by exact ID: the switch uses the low 24 bits of msg.ID,
                // so case 0x227 matches only when everything above those bits in that range is
                // zero.
                switch ((msg.ID & 0xffffff))
                {
                    case 0x227:

                        // Bus voltage is little-endian DATA[6..7] in sixteenths of a volt, so
                        // 0x00, 0x04 gives 1024 × 0.0625 = 64 V. The ushort field keeps the
                        // truncated whole volts (1030, which is 64.375 V, stores 64), while the
                        // text shows the unrounded value.
                        uiMCBusVoltage = (ushort)(((msg.DATA[6] + 256 * msg.DATA[7])*(0.0625)));
                            tbTotalBusVoltage.Text = tbTotalBusVoltage.Text = ((msg.DATA[6] + 256 * msg.DATA[7])*(0.0625)).ToString() + " Volts";
                            tbMCMeasuredVoltage.Text = tbTotalBusVoltage.Text;
                        // Speed uses DATA[0..1] in the same way and is truncated to whole units
                        // for plotting.
                        uiPlotDataSpeed = (ushort)(((msg.DATA[0] + 256 * msg.DATA[1]) * (0.0625)));
                        // When DATA[3] is 0xFF the current is not updated, and the box below shows
                        // the previous value.
                        if (msg.DATA[3] != 0xff)
                        uiMCBusCurrent = (ushort)((msg.DATA[2] + 256 * msg.DATA[3]) * (0.0625));
                        textBox2.Text = uiMCBusCurrent.ToString();
                        break;

                    case 0x477:
            
                        break;

                    case 0x481:

                        // Throttle is the raw little-endian value of DATA[0..1], unscaled.
                        uiThrottle = (ushort)((msg.DATA[0] + 256 * msg.DATA[1]));
      
                        break;

                    case 0x500:
                        // DATA[6] is shown as a decimal number for the ICM firmware entry, and
                        // DATA[2] is passed to setVX2telltalestates as the tell-tale byte.
                        FirmwareVersionIndicator(SourceAddresses.ICM_SA, true, msg.DATA[6].ToString());
                        setVX2telltalestates(msg.DATA[2]);
                        break;

                    // 0x477 and any unlisted ID are not decoded here.
                    default:
                        break;
                }
            }
            bool found;
            // Runs for every frame after the model-specific decoding, so the dynamic-messages tab
            // sees each frame whether or not a case above matched it.
            found = SearchDynamicMsgs(msg);
        }
    }
}
