/*
 * Drives a simulated vehicle instrument panel and a few test controls on the main form. Each
 * tell-tale setter swaps a picture box between a preloaded on image and off image, and refuses
 * with an error box when either image is missing. Blinking works in two halves:
 * tmrIndicatorFlashing_Tick only advances per-indicator counters, and the Flash methods flip their
 * indicator once a counter passes 4; SetBlinkerTimer runs that timer only while some tell-tale
 * state is FLASHING. The visibility of lblVX1NiKMScale is the shared units state that the range,
 * odometer and trip readouts read, so it must be set before they are redrawn. The rest copies BMS
 * cell data into a log record per tick, gates the custom PGN scan and cell-limit buttons on input
 * validation, and sends encoder calibration and phase-check frames over PCAN.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Peak.Can.Basic;
using ChartFX.WinForms.Gauge;

namespace SelveTec
{
	public partial class SelrovelMainForm : System.Windows.Forms.Form
	{
			/// <summary>
			/// Shows the kickstand tell-tale by assigning the on or off image to its picture box.
			/// If either image was never loaded, it shows an error naming the missing one and
			/// returns false without touching the picture box. Most setters below follow this same
			/// check-then-swap pattern.
			/// </summary>
			private bool SetVX1NiInstrumentPanelKickStandIndicator(bool bOnFlag)
			{
					// Both images are checked before any assignment, so a missing off image also
					// blocks turning the indicator on.
					if (imgKickStandIndicator == null)
					{
							MessageBox.Show("KickStand Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgKickStandindicatorOff == null)
					{
							MessageBox.Show("KickStand Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbVX1NiKickStand.Image = imgKickStandIndicator;
							}
							else
							{
									pbVX1NiKickStand.Image = imgKickStandindicatorOff;
							}
							// StretchImage scales the bitmap to the box, so on and off images of
							// different pixel sizes fill the same area.
							pbVX1NiKickStand.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same check-then-swap pattern, applied to the low beam picture box.
			/// </summary>
			private bool SetVX1NiInstrumentPanelLowBeamIndicator(bool bOnFlag)
			{
					if (imgLoBeamIndicator == null)
					{
							MessageBox.Show("Lo Beam Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgLoBeamIndicatorOff == null)
					{
							MessageBox.Show("Lo Beam Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbVX1NiLowBeam.Image = imgLoBeamIndicator;
							}
							else
							{
									pbVX1NiLowBeam.Image = imgLoBeamIndicatorOff;
							}
							pbVX1NiLowBeam.SizeMode = PictureBoxSizeMode.StretchImage;

							return false;
					}
			}

			/// <summary>
			/// Same check-then-swap pattern, applied to the high beam picture box.
			/// </summary>
			private bool SetVX1NiInstrumentPanelHiBeamIndicator(bool bOnFlag)
			{
					if (imgHiBeamIndicator == null)
					{
							MessageBox.Show("Hi Beam On Indicator image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgHiBeamIndicatorOff == null)
					{
							MessageBox.Show("Hi Beam Off Indicator image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbVX1NiHiBeam.Image = imgHiBeamIndicator;
							}
							else
							{
									pbVX1NiHiBeam.Image = imgHiBeamIndicatorOff;
							}
							pbVX1NiHiBeam.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same pattern for the battery charge alert picture box.
			/// </summary>
			private bool SetVX1NiInstrumentPanelChargeIndicator(bool bOnFlag)
			{
					if (imgChargingAlertIndicator == null)
					{
							MessageBox.Show("Charge Alert Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgChargingAlertIndicatorOff == null)
					{
							MessageBox.Show("Charge Alert Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbVX1NiBatteryChargeAlert.Image = imgChargingAlertIndicator;
							}
							else
							{
									pbVX1NiBatteryChargeAlert.Image = imgChargingAlertIndicatorOff;
							}
							pbVX1NiBatteryChargeAlert.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same pattern for the maintenance picture box.
			/// </summary>
			private bool SetVX1NiInstrumentPanelMaintenanceIndicator(bool bOnFlag)
			{
					if (imgMaintenanceIndicator == null)
					{
							MessageBox.Show("Maintenance Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgMaintenanceIndicatorOff == null)
					{
							MessageBox.Show("Maintenance Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbVX1NiMaintenanceIndicator.Image = imgMaintenanceIndicator;
							}
							else
							{
									pbVX1NiMaintenanceIndicator.Image = imgMaintenanceIndicatorOff;
							}
							pbVX1NiMaintenanceIndicator.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same pattern for the reverse icon.
			/// </summary>
			private bool SetVX1NiInstrumentPanelReverseIndicator(bool bOnFlag)
			{
					if (imgReverseIndicator == null)
					{
							MessageBox.Show("Reverse Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgReverseIndicatorOff == null)
					{
							MessageBox.Show("Reverse Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbVX1NiReverseIcon.Image = imgReverseIndicator;
							}
							else
							{
									pbVX1NiReverseIcon.Image = imgReverseIndicatorOff;
							}
							pbVX1NiReverseIcon.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Right turn signal setter. Unlike the others, it stores the requested state in
			/// m_bVX1NiRTSBlinkerOn before the images are validated, so the stored state changes
			/// even when the call then fails.
			/// </summary>
			private bool SetVX1NiInstrumentPanelRightBlinker(bool bOnFlag)
			{
					// FlashVX1NiInstrumentPanelRightBlinker reads this field to pick the opposite
					// state on its next flip.
					m_bVX1NiRTSBlinkerOn = bOnFlag; // explicitly setting the objects member variable

					if (imgRightBlinkerIndicator == null)
					{
							MessageBox.Show("Right Blinker Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgRightBlinkerIndicatorOff == null)
					{
							MessageBox.Show("Right Blinker Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbVX1NiRightBlinker.Image = imgRightBlinkerIndicator;
							}
							else
							{
									pbVX1NiRightBlinker.Image = imgRightBlinkerIndicatorOff;
							}
							pbVX1NiRightBlinker.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Flips the right blinker once tmrIndicatorFlashing_Tick has pushed its counter past
			/// 4. Counts 0 to 4 do nothing; at 5 the counter resets and on becomes off, so a full
			/// on-off cycle spans ten ticks if this is called at least once per tick.
			/// </summary>
			private void FlashVX1NiInstrumentPanelRightBlinker()
			{
					if (m_iVX1NiRTSBlinkCntr > 4)
					{
							// The reset comes before the flip, so the next flip needs another five
							// ticks.
							m_iVX1NiRTSBlinkCntr = 0;
							// Negating the stored state makes this a toggle, and because the
							// setter stores the new state, successive flips alternate.
							SetVX1NiInstrumentPanelRightBlinker(!m_bVX1NiRTSBlinkerOn);
					}
			}

			/// <summary>
			/// Same check-then-swap pattern for the electric plug picture box.
			/// </summary>
			private bool SetVX1NiInstrumentPanelPlugIndicator(bool bOnFlag)
			{
					if (imgElectricPlugIndicator == null)
					{
							MessageBox.Show("Electric Plug Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgElectricPlugIndicatorOff == null)
					{
							MessageBox.Show("Electric Plug Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbElectricPlugIndicator.Image = imgElectricPlugIndicator;
							}
							else
							{
									pbElectricPlugIndicator.Image = imgElectricPlugIndicatorOff;
							}
							pbElectricPlugIndicator.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same pattern for the battery charging-in-progress icon.
			/// </summary>
			private bool SetVX1NiInstrumentPanelBatteryChargingInProgressIndicator(bool bOnFlag)
			{
					if (imgBatteryChargingIndicator == null)
					{
							MessageBox.Show("Battery charging indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgBatteryChargingIndicatorOff == null)
					{
							MessageBox.Show("Battery charging indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbVX1NiBatteryChargingIcon.Image = imgBatteryChargingIndicator;
							}
							else
							{
									pbVX1NiBatteryChargingIcon.Image = imgBatteryChargingIndicatorOff;
							}
							pbVX1NiBatteryChargingIcon.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same pattern for the Bluetooth symbol.
			/// </summary>
			private bool SetVX1NiInstrumentPanelBlueToothIndicator(bool bOnFlag)
			{
					if (imgBlueToothIndicator == null)
					{
							MessageBox.Show("Blue Tooth Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgBlueToothIndicatorOff == null)
					{
							MessageBox.Show("Blue Tooth Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbBlueToothSymbol.Image = imgBlueToothIndicator;
							}
							else
							{
									pbBlueToothSymbol.Image = imgBlueToothIndicatorOff;
							}
							pbBlueToothSymbol.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same pattern for the signal-strength antenna picture box.
			/// </summary>
			private bool SetVX1NiInstrumentPanelAntennaIndicator(bool bOnFlag)
			{
					if (imgAntennaIndicator == null)
					{
							MessageBox.Show("Signal Strength Antenna Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgAntennaIndicatorOff == null)
					{
							MessageBox.Show("Signal Strength Antenna Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							if (bOnFlag)
							{
									pbAntenna.Image = imgAntennaIndicator;
							}
							else
							{
									pbAntenna.Image = imgAntennaIndicatorOff;
							}
							pbAntenna.SizeMode = PictureBoxSizeMode.StretchImage;

							return false;
					}
			}

			/// <summary>
			/// Go indicator setter. It records the state only after both images pass the check, so
			/// a failed call leaves m_bVX1NiGoBlinkerOn unchanged.
			/// </summary>
			private bool SetVX1NiInstrumentPanelGoIndicator(bool bOnFlag)
			{
					if (imgGoIndicator == null)
					{
							MessageBox.Show("Go Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgGoIndicatorOff == null)
					{
							MessageBox.Show("Go Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							m_bVX1NiGoBlinkerOn = bOnFlag;
							if (bOnFlag)
							{
									pbGoIndicator.Image = imgGoIndicator;
							}
							else
							{
									pbGoIndicator.Image = imgGoIndicatorOff;
							}
							pbGoIndicator.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same five-tick toggle as the right blinker, driven by the Go counter and the Go
			/// state field.
			/// </summary>
			private void FlashVX1NiInstrumentPanelGoIndicator()
			{
					if (m_iVX1NiGoBlinkCntr > 4)
					{
							m_iVX1NiGoBlinkCntr = 0;
							SetVX1NiInstrumentPanelGoIndicator(!m_bVX1NiGoBlinkerOn);
					}
			}

			/// <summary>
			/// Ready indicator setter. Like the Go setter, it records m_bVX1NiRdyBlinkerOn only
			/// after both images are validated.
			/// </summary>
			private bool SetVX1NiInstrumentPanelReadyIndicator(bool bOnFlag)
			{
					if (imgReadyIndicator == null)
					{
							MessageBox.Show("Ready Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else if (imgReadyIndicatorOff == null)
					{
							MessageBox.Show("Ready Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
					}
					else
					{
							m_bVX1NiRdyBlinkerOn = bOnFlag;
							if (bOnFlag)
							{
									pbReadyIndicator.Image = imgReadyIndicator;
							}
							else
							{
									pbReadyIndicator.Image = imgReadyIndicatorOff;
							}
							pbReadyIndicator.SizeMode = PictureBoxSizeMode.StretchImage;

							return true;
					}
			}

			/// <summary>
			/// Same five-tick toggle, using the Ready counter and the Ready state field.
			/// </summary>
			private void FlashVX1NiInstrumentPanelReadyIndicator()
			{
					if (m_iVX1NiRdyBlinkCntr > 4)
					{
							m_iVX1NiRdyBlinkCntr = 0;
							SetVX1NiInstrumentPanelReadyIndicator(!m_bVX1NiRdyBlinkerOn);
					}
			}

			/// <summary>
			/// Shows exactly one of the Trip A and Trip B labels, mirrors the choice in the speed
			/// gauge's first title, then refreshes the trip readout. The label visibility is the
			/// trip selection state that the toggle button and UpdateTripMeterIndicator read.
			/// </summary>
			private void SetVX1InstrumentPanelTripABIndicator(bool bTripAOnFlag)
			{
					lblVX1NiTripA.Visible = bTripAOnFlag;
					lblVX1NiTripB.Visible = !bTripAOnFlag;

					// The cast to BaseGauge exposes Titles. The gauge needs at least one title, or
					// indexing [0] throws.
					if (bTripAOnFlag)
					{
							((BaseGauge)radialSpeedGauge).Titles[0].Text = "Trip A";
					}
					else
					{
							((BaseGauge)radialSpeedGauge).Titles[0].Text = "Trip B";
					}

					// This runs after the labels change, so the readout reflects the new
					// selection.
					UpdateTripMeterIndicator();
			}

			// **************************************************************
			private void UpdateTripMeterIndicator()
			{
					// The unit choice is read from the KM label's visibility, not from a separate
					// field.
					if (lblVX1NiKMScale.Visible)
					{
							// With kilometres and Trip A selected, the trip panel shows
							// m_iVX1NiTripAKM as plain integer text.
							if (lblVX1NiTripA.Visible)
							{
									// Trip A is KM
									IDPTripMeter.DigitalPanel.Value = m_iVX1NiTripAKM.ToString();
							}
							else
							{
									// Trip B is KM   
							}
					}
					else
					{
							if (lblVX1NiTripA.Visible)
							{
									// Trip A is Miles
							}
							else
							{
									// Trip B is Miles
							}
					}
			}

			/// <summary>
			/// Keeps the KM and miles labels mutually exclusive. Other methods test only
			/// lblVX1NiKMScale.Visible to decide units.
			/// </summary>
			private void SetVX1InstrumentPanelKM_MilesIndicator(bool bKMOnFlag)
			{
					// Kilometer speedometer units on true.  Miles on false.
					lblVX1NiKMScale.Visible = bKMOnFlag;
					lblVX1NiMilesScale.Visible = !bKMOnFlag;
			}

			/// <summary>
			/// Shows the estimated range in the current unit as four zero-padded digits. The
			/// argument is in kilometres; values above 999 after conversion are rejected and leave
			/// the panel's previous text.
			/// </summary>
			private void SetVX1InstrumentPanelEstimatedRangeValue(int iKMValue)
			{
					string strValueString = string.Empty;
					int iProcessedValue = 0;
					bool bErrorFlag = false;

					if (lblVX1NiKMScale.Visible)
					{
							// In kilometre mode the value is shown as given, so 1000 km or more is
							// rejected.
							iProcessedValue = iKMValue;
							if (iKMValue > 999)
							{
									bErrorFlag = true;
							}
					}
					else
					{
							// Converts kilometres to miles and truncates via the int cast, for
							// example 500 km gives 310.68, shown as 310.
							iProcessedValue = (int)(iKMValue * 0.621371192);
							// The limit is checked after conversion, so up to 1609 km is accepted
							// in miles (999.79 truncates to 999), while 1610 km gives 1000 and is
							// rejected.
							if (iProcessedValue > 999)
							{
									bErrorFlag = true;
							}
					}

					// When a value is rejected, the panel is not written and keeps what it showed
					// before.
					if (bErrorFlag)
					{
							iProcessedValue = 0;
					}
					else
					{
							// PadLeft fills to four characters, so 310 becomes "0310".
							dpVX1NiEstimatedRange.Value = iProcessedValue.ToString().PadLeft(4, '0');
					}
			}

			/// <summary>
			/// Shows total distance, given in kilometres, on IDPTripMeter with one decimal in the
			/// current unit. Values above 19999.9 after conversion are rejected and leave the
			/// panel's previous text.
			/// </summary>
			private void SetVX1NiInstrumentPanelOdometerIndicator(double iKMValue)
			{
					string strValueString = string.Empty;
					double dbTotalDistanceValue = 0.0;
					bool bErrorFlag = false;

					if (lblVX1NiKMScale.Visible)
					{
							dbTotalDistanceValue = iKMValue;
							// In kilometre mode the raw value is compared against the 19999.9
							// limit.
							if (iKMValue > 19999.9)
							{
									bErrorFlag = true;
							}
					}
					else
					{
							// In miles the limit applies after conversion, so up to about 32186 km
							// is accepted.
							dbTotalDistanceValue = iKMValue * 0.621371192;
							if (dbTotalDistanceValue > 19999.9)
							{
									bErrorFlag = true;
							}
					}

					if (bErrorFlag)
					{
							dbTotalDistanceValue = 0.0;
					}
					else
					{
							// The format pads to five integer digits and rounds to one decimal, so
							// 1234.56 becomes "01234.6". The decimal separator follows the current
							// culture.
							string strDebugMsg = string.Format("{0:00000.0}", dbTotalDistanceValue);
							// This writes the same panel that UpdateTripMeterIndicator writes, so
							// whichever runs last is what shows.
							IDPTripMeter.DigitalPanel.Value = strDebugMsg;
					}
			}

			/// <summary>
			/// Writes the same HH:MM text to two panels. Inputs are left-padded to two characters,
			/// for example "7" and "5" give "07:05", and longer strings are not cut.
			/// </summary>
			private void SetVX1NiInstrumentPanelTimeIndicator(string hours, string minutes)
			{
					dpVX1NiTimePanel.Value = hours.PadLeft(2, '0') + ":" + minutes.PadLeft(2, '0');
					digitalPanel2.Value = hours.PadLeft(2, '0') + ":" + minutes.PadLeft(2, '0');
			}

			/// <summary>
			/// Advances the hour field and wraps 23 to 0. It updates only the hour text box, not
			/// the time panels.
			/// </summary>
			private void btnVX1IncrementHours_Click(object sender, EventArgs e)
			{
					m_iVX1NiTimeHours++;
					if (m_iVX1NiTimeHours > 23)
					{
							m_iVX1NiTimeHours = 0;
					}
					tbSetHour.Text = m_iVX1NiTimeHours.ToString();
			}

			/// <summary>
			/// Advances the minute field and wraps 59 to 0. It updates only the minute text box.
			/// </summary>
			private void btnVX1NiIncrementMinutes_Click(object sender, EventArgs e)
			{
					m_iVX1NiTimeMinutes++;
					if (m_iVX1NiTimeMinutes > 59)
					{
							m_iVX1NiTimeMinutes = 0;
					}
					tbSetMinute.Text = m_iVX1NiTimeMinutes.ToString();
			}

			/// <summary>
			/// Flips the units, then redraws the range and odometer in the new unit.
			/// </summary>
			private void btnVX1NiKm_MiToggle_Click(object sender, EventArgs e)
			{
					// Toggle speedometer units
					SetVX1InstrumentPanelKM_MilesIndicator(!lblVX1NiKMScale.Visible);
					// The units are set first because both redraw methods read the KM label. The
					// range passed is half of m_ulEstimatedRangeValue, truncated, so 301 gives
					// 150.
					SetVX1InstrumentPanelEstimatedRangeValue((int)(m_ulEstimatedRangeValue * 0.5));
					SetVX1NiInstrumentPanelOdometerIndicator(m_dblTotalVehicleDistance);
			}

			/// <summary>
			/// Flips between Trip A and Trip B by negating the current Trip A label visibility.
			/// </summary>
			private void btnVX1NiIncrementTripAB_Click(object sender, EventArgs e)
			{
					// Toggle trip meter A/B
					SetVX1InstrumentPanelTripABIndicator(!lblVX1NiTripA.Visible);
			}

		/// <summary>
		/// Each tick only advances the four blink counters. The Flash methods do the toggling when
		/// they find a counter past 4.
		/// </summary>
		private void tmrIndicatorFlashing_Tick(object sender, EventArgs e)
		{
			m_iVX1NiGoBlinkCntr++;            // Go Indicator Blink State
			m_iVX1NiLTSBlinkCntr++;           // LTS is Left Turn Signal
			m_iVX1NiRdyBlinkCntr++;           // NotReady Indicator Blink State
			m_iVX1NiRTSBlinkCntr++;           // RTS (Right Turn Signal)
		}

		/// <summary>
		/// Runs the flashing timer only while at least one of the four tell-tale states is
		/// FLASHING. Disabling the timer freezes the counters at their current values, so on
		/// restart a counter at 3 needs two more ticks before its indicator flips.
		/// </summary>
		public void SetBlinkerTimer()
		{
			// If any of the indicators are blinking, start the timer
			if ((VX1NiReadyIndicator == TellTaleStates.FLASHING) ||
				(VX1NiRightTurnIndicator == TellTaleStates.FLASHING) ||
				(VX1NiLeftTurnIndicator == TellTaleStates.FLASHING) ||
				(VX1NiGoIndicator == TellTaleStates.FLASHING))
			{
				tmrIndicatorFlashing.Enabled = true;
			}
			else
			{
				tmrIndicatorFlashing.Enabled = false;
			}
		}

		//**************************************************************
		private void tmrCellVoltageDataCollect_Tick(object sender, EventArgs e)
		{
			// Logging happens only while m_bBatDataCollect is set; otherwise the tick does
			// nothing.
			if (m_bBatDataCollect)
			{
				int iIndex = 0;

				// Four boards of ten cells fill indices 0 to 39, with board i, cell n at i*10+n-1.
				// For example, board 2, cell 7 lands at 26.
				for (int i = 0; i < 4; i++)
				{
					iIndex = i * 10;
					dblArray[iIndex] = m_sBMSData.m_sBoards[i].m_dblCell_1_Voltage;
					dblArray[iIndex + 1] = m_sBMSData.m_sBoards[i].m_dblCell_2_Voltage;
					dblArray[iIndex + 2] = m_sBMSData.m_sBoards[i].m_dblCell_3_Voltage;
					dblArray[iIndex + 3] = m_sBMSData.m_sBoards[i].m_dblCell_4_Voltage;
					dblArray[iIndex + 4] = m_sBMSData.m_sBoards[i].m_dblCell_5_Voltage;
					dblArray[iIndex + 5] = m_sBMSData.m_sBoards[i].m_dblCell_6_Voltage;
					dblArray[iIndex + 6] = m_sBMSData.m_sBoards[i].m_dblCell_7_Voltage;
					dblArray[iIndex + 7] = m_sBMSData.m_sBoards[i].m_dblCell_8_Voltage;
					dblArray[iIndex + 8] = m_sBMSData.m_sBoards[i].m_dblCell_9_Voltage;
					dblArray[iIndex + 9] = m_sBMSData.m_sBoards[i].m_dblCell_10_Voltage;
				}

				// Indices 40 to 55 hold four values per board starting at 40+4b: high cell
				// voltage, its cell number, low cell voltage, and its cell number.
				dblArray[40] = m_sBMSData.m_sBoards[0].m_dblCell_Hi_Value;
				dblArray[41] = m_sBMSData.m_sBoards[0].m_iHiCellNumber;
				dblArray[42] = m_sBMSData.m_sBoards[0].m_dblCell_Lo_Value;
				dblArray[43] = m_sBMSData.m_sBoards[0].m_iLoCellNumber;
				dblArray[44] = m_sBMSData.m_sBoards[1].m_dblCell_Hi_Value;
				dblArray[45] = m_sBMSData.m_sBoards[1].m_iHiCellNumber;
				dblArray[46] = m_sBMSData.m_sBoards[1].m_dblCell_Lo_Value;
				dblArray[47] = m_sBMSData.m_sBoards[1].m_iLoCellNumber;
				dblArray[48] = m_sBMSData.m_sBoards[2].m_dblCell_Hi_Value;
				dblArray[49] = m_sBMSData.m_sBoards[2].m_iHiCellNumber;
				dblArray[50] = m_sBMSData.m_sBoards[2].m_dblCell_Lo_Value;
				dblArray[51] = m_sBMSData.m_sBoards[2].m_iLoCellNumber;
				dblArray[52] = m_sBMSData.m_sBoards[3].m_dblCell_Hi_Value;
				dblArray[53] = m_sBMSData.m_sBoards[3].m_iHiCellNumber;
				dblArray[54] = m_sBMSData.m_sBoards[3].m_dblCell_Lo_Value;
				dblArray[55] = m_sBMSData.m_sBoards[3].m_iLoCellNumber;

				// Indices 56 to 67 hold three temperatures per board starting at 56+3b. The
				// integer fields widen to double on assignment.
				dblArray[56] = m_sBMSData.m_sBoards[0].m_iHiBoardTemp;
				dblArray[57] = m_sBMSData.m_sBoards[0].m_iLowBoardTemp;
				dblArray[58] = m_sBMSData.m_sBoards[0].m_iAmbientTemp;

				dblArray[59] = m_sBMSData.m_sBoards[1].m_iHiBoardTemp;
				dblArray[60] = m_sBMSData.m_sBoards[1].m_iLowBoardTemp;
				dblArray[61] = m_sBMSData.m_sBoards[1].m_iAmbientTemp;

				dblArray[62] = m_sBMSData.m_sBoards[2].m_iHiBoardTemp;
				dblArray[63] = m_sBMSData.m_sBoards[2].m_iLowBoardTemp;
				dblArray[64] = m_sBMSData.m_sBoards[2].m_iAmbientTemp;

				dblArray[65] = m_sBMSData.m_sBoards[3].m_iHiBoardTemp;
				dblArray[66] = m_sBMSData.m_sBoards[3].m_iLowBoardTemp;
				dblArray[67] = m_sBMSData.m_sBoards[3].m_iAmbientTemp;

				// Index 68 is the charge current from the last charger frame (0 A before one arrives).
				dblArray[68] = m_dblChargerCurrent;

				// Adds one record per tick built from the whole array, so dblArray must have room
				// for at least 69 entries.
				batDataFile.AddDataRecord(dblArray);
			}
		}

		private void lblCustomPGNSourceAddress_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Toggles custom PGN scanning. While scanning, the four definition boxes are disabled so
		/// the definition cannot change mid-scan, and the value box is reset to "0" when a scan
		/// starts.
		/// </summary>
		private void btnCustomPGNScanEnable_Click(object sender, EventArgs e)
		{
			if (!m_bScanCustomPGN)
			{
				btnCustomPGNScanEnable.Text = "<Stop Scan>";
				m_bScanCustomPGN = true;
				// White out if we are currently scanning  
				tbCustomPGNBytes.Enabled = false;
				tbCustomPGNCode.Enabled = false;
				tbCustomPGNScaleFactor.Enabled = false;
				tbCustomPGNSourceAddress.Enabled = false;
				tbCustomPGNValue.Text = "0";
			}
			else
			{
				btnCustomPGNScanEnable.Text = "<Start Scan>";
				m_bScanCustomPGN = false;
				// Enable if we are NOT currently scanning
				tbCustomPGNBytes.Enabled = true;
				tbCustomPGNCode.Enabled = true;
				tbCustomPGNScaleFactor.Enabled = true;
				tbCustomPGNSourceAddress.Enabled = true;
			}
		}

		/// <summary>
		/// All four field checks must pass; the &amp;&amp; chain stops at the first one that fails.
		/// </summary>
		public bool IsOKToScan()
		{
			return pgnprocessor.IsPGNCorrect(tbCustomPGNCode.Text) &&
					pgnprocessor.IsScaleFactorAValidDouble(tbCustomPGNScaleFactor.Text) &&
					pgnprocessor.IsAValidSourceAddress(tbCustomPGNSourceAddress.Text) &&
					pgnprocessor.IsAValidByteReference(tbCustomPGNBytes.Text);
		}

		/// <summary>
		/// Each of the four definition boxes re-runs IsOKToScan on change, so the scan button is
		/// enabled only while every field validates.
		/// </summary>
		private void tbCustomPGNCode_TextChanged(object sender, EventArgs e)
		{
			btnCustomPGNScanEnable.Enabled = IsOKToScan() ? true : false;
		}

		private void tbCustomPGNSourceAddress_TextChanged(object sender, EventArgs e)
		{
			btnCustomPGNScanEnable.Enabled = IsOKToScan() ? true : false;
		}

		private void tbCustomPGNBytes_TextChanged(object sender, EventArgs e)
		{
			btnCustomPGNScanEnable.Enabled = IsOKToScan() ? true : false;
		}

		private void tbCustomPGNScaleFactor_TextChanged(object sender, EventArgs e)
		{
			btnCustomPGNScanEnable.Enabled = IsOKToScan() ? true : false;
		}

		/// <summary>
		/// Sends the encoder calibration frame through PCAN. On a write error it shows the status
		/// text and changes nothing. On success it disables both encoder buttons, waits one second,
		/// clears the tracked maximum encoder value and switches the bike mode to CALIBRATION.
		/// </summary>
		private void btnToggleEncoderCalibration_Click(object sender, EventArgs e)
		{
			CANMessages canmessage = new CANMessages(this);
			TPCANMsg CANMsgTx = new TPCANMsg();

			CANMsgTx = canmessage.GetEncoderCalibrationMessage();
			TPCANStatus stsResult = PCANBasic.Write(m_pcanDevHandle, ref CANMsgTx);
			if (stsResult != TPCANStatus.PCAN_ERROR_OK)
			{
				string msg = canmessage.RetrieveStatusErrorMessage(stsResult, "Encoder Calibration Command");
				MessageBox.Show(msg, "CAN Msg Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				btnEncoderCheckPhases.Enabled = false;
				btnToggleEncoderCalibration.Enabled = false;
				// Sleep runs on the UI thread, so the form does not respond for that second.
				System.Threading.Thread.Sleep(1000); // temporarily halt this thread for one second allow the
													 // Can Rx thread to update the encoder values for time use
				m_uiMaxEncoderValue = 0;
				// The mode changes only after m_uiMaxEncoderValue has been reset.
				m_enBikeMode = BikeMode.CALIBRATION;
			}
		}

		/// <summary>
		/// Builds the phase-check frame and warns the user before sending it. Only a failed write
		/// is reported.
		/// </summary>
		private void btnEncoderCheckPhases_Click(object sender, EventArgs e)
		{
			CANMessages canmessage = new CANMessages(this);
			TPCANMsg CANMsgTx = new TPCANMsg();

			CANMsgTx = canmessage.GetEncoderCheckPhasesMessage();
			// The modal box blocks until it is dismissed, so the frame goes out only after the
			// user acknowledges the warning.
			MessageBox.Show("The Rear Wheel will spin slowly in the forward direction ");
			TPCANStatus stsResult = PCANBasic.Write(m_pcanDevHandle, ref CANMsgTx);
			if (stsResult != TPCANStatus.PCAN_ERROR_OK)
			{
				string msg = canmessage.RetrieveStatusErrorMessage(stsResult, "Encoder Phase Check Command");
				MessageBox.Show(msg, "CAN Msg Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// End encoder calibration and phase checking

		// ***************
		// Helper method used to verify that the string can be used to parse a double
		private bool IsADouble(string strValue, out double value)
		{
			// TryParse uses the current culture and sets value to 0 when parsing fails.
			bool bRetVal = double.TryParse(strValue, out value);
			if (bRetVal == false)
				return false;
			return true;
		}

		/// <summary>
		/// Enables the limit update button only when both boxes parse, the minimum is below the
		/// maximum, and the minimum is not negative. For example, "3.0" and "4.2" enable it, while
		/// "4.2" and "3.0", or "abc", leave it disabled.
		/// </summary>
		private void SetUpdateButtonState()
		{
			double dblMinVal = 0.0;
			double dblMaxVal = 0.0;

			// The button is disabled first, so any failing check leaves it off.
			btnLiCellVoltageLimitUpdate.Enabled = false;
			if (IsADouble(tbLiMinimumCellVoltageLimit.Text, out dblMinVal) && IsADouble(tbLiMaximumCellVoltageLimit.Text, out dblMaxVal))
			{
				// minimum cell voltage must be smaller than the maximum cell voltage
				// minimum cell voltage must be greater than zero.
				double minCellVoltage = double.Parse(tbLiMinimumCellVoltageLimit.Text);
				double maxCellVoltage = double.Parse(tbLiMaximumCellVoltageLimit.Text);
				// The comparison is strict, so equal minimum and maximum values keep the button
				// disabled.
				if ((minCellVoltage < maxCellVoltage) && (minCellVoltage >= 0.0) && (minCellVoltage >= 0.0))
				{
					btnLiCellVoltageLimitUpdate.Enabled = true;
				}
			}
		}

		private void tbLiMinimumCellVoltageLimit_TextChanged(object sender, EventArgs e)
		{
			SetUpdateButtonState();
		}

		private void tbLiMaximumCellVoltageLimit_TextChanged(object sender, EventArgs e)
		{
			SetUpdateButtonState();
		}

		/// <summary>
		/// Holds m_cellupdateSemaphore while both limits are updated and saved. Each limit is
		/// parsed separately, so if one fails its old value stays, the other is still stored, and
		/// SaveDataFile still runs.
		/// </summary>
		private void btnLiCellVoltageLimitUpdate_Click(object sender, EventArgs e)
		{
			m_cellupdateSemaphore.WaitOne(); // Wait until it is safe to enter
			try
			{
				m_sBMSData.m_sLimits.m_dblMinVoltage = double.Parse(tbLiMinimumCellVoltageLimit.Text);
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "Min Cell Voltage Double Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			try
			{
				m_sBMSData.m_sLimits.m_dblMaxVoltage = double.Parse(tbLiMaximumCellVoltageLimit.Text);
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "Max Cell Voltage Double Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// The save happens while the semaphore is still held, so other holders see the limits
			// and the file change together.
			SaveDataFile();
			m_cellupdateSemaphore.Release(); // Release the semaphore to allow other tasks access again once we have completed our task
		}

		/// <summary>
		/// Disables the record button before opening the dialog. The chosen path is stored and
		/// SetCellDataRecordButton is called only when the user confirms; on cancel the button
		/// stays disabled.
		/// </summary>
		private void btnLiSpecifyDataFile_Click(object sender, EventArgs e)
		{
			btnLiCellTempVoltageRecord.Enabled = false;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.AddExtension = true;

			saveFileDialog.InitialDirectory = m_strWorkingDirectory;

			saveFileDialog.Title = "Save Battery Cell Data";
			saveFileDialog.Filter = "cel files (*.cel)|*.cel|All files (*.*)|*.*";
			saveFileDialog.FilterIndex = 0;

			DialogResult dlgResult = saveFileDialog.ShowDialog();
			if (dlgResult == DialogResult.OK)
			{
				m_strLiBatteryCellDataFile = saveFileDialog.FileName;
				SetCellDataRecordButton();
			}
		}
	}
}
