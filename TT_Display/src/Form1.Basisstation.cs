/*
 * Runs the serial link between a timing display and its base station, light barriers and
 * accessories. It parses their framed messages, keeps the run clock and split times, and shows
 * battery voltages and light-barrier status. serialPort1_DataReceived decodes frames on the port's
 * event thread and sets shared fields (running, msec/sec/min, bereit, received, serDebug, the
 * voltage and config arrays). timer1_Tick and timer2_Tick turn those fields into label, LED and
 * progress-bar updates, and the receive handler reaches the UI directly only through BeginInvoke
 * or Invoke. ls1Ausgeloest and ls2Ausgeloest turn light-barrier triggers into a start, split times
 * or a stop depending on modus. displayEinAus switches the timers and resets the per-run arrays,
 * and buttonNavigation_Click loads participant lists and searches the COM ports for the device.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.Common;
using System.Text.RegularExpressions;

using AgilityDbBib;

namespace TT_Display
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Handles a trigger of the first light barrier, and only while bereit is set. The first
        /// trigger of a run (both counters zero) starts the clock. Later triggers record Agility
        /// split times in simulation mode, or stop a THS run when only one barrier is in use.
        /// fromMenu is cleared on every call, whether or not bereit is set.
        /// </summary>
        private void ls1Ausgeloest()
        {
            if (bereit)
            {
                // Both counters at zero means no run has started yet, so this trigger is the
                // start. Incrementing lsCnt1 below makes the next trigger fall into the else
                // branch.
                if ((lsCnt1 == 0) && (lsCnt2 == 0))
                {
                    msec = 0;
                    sec = 0;
                    min = 0;
                    running = 1;
                    // timer1_Tick subtracts this reference from the current time to compute the
                    // running msec, sec and min.
                    startTime = DateTime.Now;
                    lsCnt1++;
                    setBtnRunningText("Manuell stoppen");
                }
                else
                {
                    if (modus == 2) // Agility
                    {
                        // Split times are taken here only in simulation mode, which the command 99
                        // branch turns on when the configuration reports zero barriers. At most
                        // ten slots (0 to 9) exist.
                        if ((running != 0) && simulation && (lsCnt1 < 10))
                        {
                            // running is held at 0 while the current time is copied into the split
                            // arrays and is set back to 1 afterwards; timer1_Tick only recomputes
                            // msec, sec and min while running is non-zero.
                            running = 0;
                            // When all ten slots are in use, slot 9 is moved into slot 8 before
                            // the new time overwrites slot 9. The counter stays at 9, so from then
                            // on only the last two slots roll forward.
                            if (lsCnt1 == 9)
                            {
                                msec_array[lsCnt1 - 1] = msec_array[lsCnt1];
                                sec_array[lsCnt1 - 1] = sec_array[lsCnt1];
                                min_array[lsCnt1 - 1] = min_array[lsCnt1];
                            }
                            msec_array[lsCnt1] = msec;
                            sec_array[lsCnt1] = sec;
                            min_array[lsCnt1] = min;
                            running = 1;
                            if (lsCnt1 < 9)
                                lsCnt1++;
                        }
                    } else if (modus == 1) // THS
                    {
                        // THS-Stopp durch LS1
                        if ((running != 0) && (lsCnt1 > 0))
                        {
                            // With a single barrier the same beam marks both start and finish. A
                            // stop is accepted once the seconds field reaches 3 or the run is
                            // disqualified, so triggers right after the start passage are ignored.
                            if (lsNo == 1) //  wenn nur eine LS verwendet wird
                            {
                                if ((sec >= 3) || disqual)
                                    runningStop();
                            }
                        }
                    }
                }
            }
            fromMenu = false;
        }
        /// <summary>
        /// Handles a trigger of the second light barrier. It is ignored until the first barrier has
        /// started a run (lsCnt1 &gt; 0). In Agility it stores a split time at index lsCnt2. In THS
        /// any trigger from it stops the run immediately, with no minimum time.
        /// </summary>
        public void ls2Ausgeloest()
        {
            // Lichtschranke 2 nur bei Agility
            if (lsCnt1 > 0)
            {
                if ((running != 0) && (lsCnt2 < 10) && (modus == 2)) // Agility
                {
                    running = 0;
                    // At 9 the previous last slot shifts into slot 8 and lsCnt2 then drops back to
                    // 8. The next trigger therefore writes slot 8 and steps the counter up to 9
                    // again, alternating between the last two slots.
                    if (lsCnt2 == 9)
                    {
                        msec_array[lsCnt2 - 1] = msec_array[lsCnt2];
                        sec_array[lsCnt2 - 1] = sec_array[lsCnt2];
                        min_array[lsCnt2 - 1] = min_array[lsCnt2];
                    }
                    msec_array[lsCnt2] = msec;
                    sec_array[lsCnt2] = sec;
                    min_array[lsCnt2] = min;
                    running = 1;
                    if (lsCnt2 < 9)
                        lsCnt2++;
                    else
                        lsCnt2--; // damit kein leeres Laufzeit-Objekt übergeben wird
                }

                else if (modus == 1) // THS
                {
                    runningStop();
                }

            }

        }

        /// <summary>
        /// Receive handler for serialPort1; SerialPort raises DataReceived on a secondary thread,
        /// which is why UI work here goes through BeginInvoke or Invoke. It assembles a buffer,
        /// checks the frame format and processes each '&gt;'-terminated frame. Every frame has a
        /// two-digit destination, source and command field plus an eight-character payload. The
        /// command then changes the run state, voltages or barrier configuration.
        /// </summary>
        public void serialPort1_DataReceived(Object sender, SerialDataReceivedEventArgs e)
        {
            int intanzahl;
            // ReadExisting replaces the content of rxBuf, so text left over from an earlier event
            // is not kept.
            rxBuf = serialPort1.ReadExisting();
            // Without a carriage return the loop keeps reading until "+++" or "\r" shows up. An
            // empty buffer has nothing to complete and ends the loop.
            if (rxBuf.IndexOf("\r") == -1)
            {
                while (rxBuf.IndexOf("+++") == -1)
                {
                    if (rxBuf.Equals(""))
                        break;
                    rxBuf = rxBuf + serialPort1.ReadExisting();
                    if (rxBuf.IndexOf("\r") != -1)
                        break;
                }
            }
            // A local copy is captured so the BeginInvoke delegate shows this buffer even if rxBuf
            // is reassigned before the UI thread runs it.
            string rxText = rxBuf;
            BeginInvoke(new MethodInvoker(delegate { toolStripStatusLabel2.Text = "rxBuf: " + rxText; }));
            // A frame must start with '<', followed by three two-digit fields each ending in a
            // space, eight characters and '>', as in "<20 00 99 00000001>". Anything else is only
            // handed to serDebug.
            if (Regex.IsMatch(rxBuf, "^<\\d\\d \\d\\d \\d\\d .{8}>.*$"))
            {
                Char[] delimiterChars = { '>' };
                // Splitting "<01 00 04 00000000>\r" on '>' yields the frame text and a trailing
                // "\r". The loop therefore stops before the last piece and handles only text that
                // was closed by '>'.
                string[] split = rxBuf.Split(delimiterChars);
                int i;
                for (i = 0; i < split.Length - 1; i++)
                {
                    char[] delimiterChar = { '>' };
                    split = rxBuf.Split(delimiterChar);
                    // Trim drops the carriage return or spaces left between frames so the fixed
                    // offsets line up. For "<01 00 04 00000000>" this gives destination 1, source
                    // 0, command 4 and payload "00000000". The fields are parsed as decimal.
                    string newString = split[i].Trim();
                    int dstAdr = Convert.ToInt16(newString.Substring(1, 2));
                    int sourceAdr = Convert.ToInt16(newString.Substring(4, 2));
                    int command = Convert.ToInt16(newString.Substring(7, 2));
                    string payload = newString.Substring(10, 8);
                    // A power-on reset from the start barrier's address, while armed and not
                    // running, is turned into command 4 so the trigger branch below handles it.
                    // Otherwise command 9 matches none of the branches.
                    if (command == 9) // Power-On-Reset
                    {

                        if ((dstAdr == lsAdr[0]) && bereit && (running == 0))
                            command = 4; // wie LS-Trigger
                    }
                    if (command == 4) // Lichtschranke
                    {
                        // Only the first-barrier handler is called from this receive path,
                        // whatever the frame's address.
                        ls1Ausgeloest();
                        received = true;
                    }
                    // The payload holds hundredths of a second. For "00012345": msec 12345, then
                    // sec 123 and msec 45, then min 2 and sec 3, giving 2:03.45. The stop routine
                    // is skipped when the run is disqualified.
                    if ((command == 5) || (command == 6)) // Netto/Brutto-Zeit
                    {
                        running = 0;
                        abbruch = false;
                        msec = Convert.ToInt32(payload);
                        sec = Convert.ToInt16(msec / 100);
                        msec -= sec * 100;
                        min = sec / 60;
                        sec -= min * 60;
                        received = true;
                        if (!disqual)
                            runningStop();
                    }
                    // The Enter key disarms the display. When called from the port thread, it runs
                    // button_Click for button12 synchronously on the UI thread.
                    if (command == 3) // Enter-Taste
                    {
                        keyReceived = true;
                        received = true;
                        bereit = false;
                        if (this.InvokeRequired)
                            Invoke(new button_ClickEventHandler(button_Click), button12, null);
                    }

                    if (command == 0) // ACK
                    {
                        bereitReceived = true;
                    }
                    // A power reset disarms the display and loads the start-up text into the LCD
                    // line fields. txtChanged makes timer1_Tick copy that text into the labels on
                    // its next tick.
                    if (command == 7) // Power Reset
                    {
                        running = 0;
                        bereit = false;
                        setBtnRunningText("Start freigeben");
                        lcdLine0 = "TimeTracker " + version;
                        lcdLine1 = "Zeitmesssystem für";
                        lcdLine2 = "Agility und THS";
                        lcdLine3 = "                 ";
                        txtChanged = true;
                        received = true;
                    }
                    // Voltages
                    if (sourceAdr == 0x14 || sourceAdr == 0x63)
                    {
                        if ((command >= 10) && (command <= 12))
                        {
                            // The payload must be exactly eight digits before it is used as a
                            // voltage value.
                            if (Regex.IsMatch(payload, @"^\d{8}$"))
                            {
                                intanzahl = Convert.ToInt16(payload);
                                // Command 10 clears both the low and the empty flag. Commands 11
                                // and 12 each set only their own flag, so a device reported low
                                // and then empty keeps both set until a command 10 arrives.
                                if (command == 10)
                                {
                                    if (dstAdr == 0x00)
                                    {
                                        voltageBasis = intanzahl;
                                        basisLow = false;
                                        basisEmpty = false;
                                    }
                                    else if ((dstAdr >= 0x01) && (dstAdr <= 0x04))
                                    {
                                        for (int i1 = 0; i1 < lsAdr.Length; i1++)
                                        {
                                            if (dstAdr == lsAdr[i1])
                                            {
                                                lsVoltage[i1] = intanzahl;
                                                lsLow[i1] = false;
                                                lsEmpty[i1] = false;
                                            }
                                        }
                                    }
                                    else if ((dstAdr >= 0x0a) && (dstAdr <= 0x0E))
                                    {
                                        for (int i1 = 0; i1 < zubAdr.Length; i1++)
                                        {
                                            if (dstAdr == zubAdr[i1])
                                            {
                                                zubVoltage[i1] = intanzahl;
                                                zubLow[i1] = false;
                                                zubEmpty[i1] = false;
                                            }
                                        }
                                    }
                                }
                                else if (command == 11)
                                {
                                    if (dstAdr == 0x00)
                                    {
                                        voltageBasis = intanzahl;
                                        // For a reading of 700 this gives (700 - 630) * 6 / 10 =
                                        // 42. timer2_Tick later overwrites loadBasis with the
                                        // clamped voltage when it shows the base battery.
                                        loadBasis = (intanzahl - 630) * 6 / 10;
                                        basisLow = true;
                                    }
                                    else if ((dstAdr >= 0x01) && (dstAdr <= 0x04))
                                    {
                                        for (int i1 = 0; i1 < lsAdr.Length; i1++)
                                        {
                                            if (dstAdr == lsAdr[i1])
                                            {
                                                lsVoltage[i1] = intanzahl;
                                                lsLow[i1] = true;
                                            }
                                        }
                                    }
                                    else if ((dstAdr >= 0x0a) && (dstAdr <= 0x0E))
                                    {
                                        for (int i1 = 0; i1 < zubAdr.Length; i1++)
                                        {
                                            if (dstAdr == zubAdr[i1])
                                            {
                                                zubVoltage[i1] = intanzahl;
                                                zubLow[i1] = true;
                                            }
                                        }
                                    }
                                }
                                else if (command == 12)
                                {

                                    if (dstAdr == 0x00)
                                    {
                                        voltageBasis = intanzahl;
                                        basisEmpty = true;
                                    }
                                    else if ((dstAdr >= 0x01) && (dstAdr <= 0x04))
                                    {
                                        for (int i1 = 0; i1 < lsAdr.Length; i1++)
                                        {
                                            if (dstAdr == lsAdr[i1])
                                            {
                                                lsVoltage[i1] = intanzahl;
                                                lsEmpty[i1] = true;
                                            }
                                        }
                                    }
                                    else if ((dstAdr >= 0x0a) && (dstAdr <= 0x0E))
                                    {
                                        for (int i1 = 0; i1 < zubAdr.Length; i1++)
                                        {
                                            if (dstAdr == zubAdr[i1])
                                            {
                                                zubVoltage[i1] = intanzahl;
                                                zubEmpty[i1] = true;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        // This branch sits inside the source check, so a configuration is taken
                        // only from source 20 or 99. Payload character 1 gives the barrier count,
                        // characters 2-3 and 4-5 give zubAdr[1] and zubAdr[0], and characters 6
                        // and 7 give lsAdr[1] and lsAdr[0]. For example "02101112" gives lsNo 2,
                        // zubAdr 11 and 10, and lsAdr 2 and 1. A count of 0 switches simulation
                        // on, and nothing here switches it off again.
                        if (command == 99) // LS-Konfiguration
                        {
                            lsNo = Convert.ToInt16(payload.Substring(1, 1));
                            lsAdr[1] = Convert.ToInt16(payload.Substring(6, 1));
                            lsAdr[0] = Convert.ToInt16(payload.Substring(7, 1));
                            zubAdr[1] = Convert.ToInt16(payload.Substring(2, 2));
                            zubAdr[0] = Convert.ToInt16(payload.Substring(4, 2));
                            if (lsNo == 0)
                                simulation = true;
                            // LEDs setzen
                            BeginInvoke(new MethodInvoker(delegate
                            {
                                // Image 1 marks an active barrier and image 0 an inactive one. LED
                                // 1 lights for one or two barriers, LED 2 only for two.
                                ls1LED.BackgroundImage = imageList1.Images[lsNo > 0 ? 1 : 0];
                                ls2LED.BackgroundImage = imageList1.Images[lsNo == 2 ? 1 : 0];
                            }));
                        }
                    }

                    // After each frame, while the base battery panel is still hidden, timer2_Tick
                    // is run synchronously on the UI thread. This lets the voltage display appear
                    // without waiting for the timer.
                    if (this.InvokeRequired)
                    {
                        if (pAkkuBasis.Visible == false)
                            Invoke(new timer2_TickEventHandler(timer2_Tick), null, null);
                    }
                    // serDebug keeps the whole buffer for the status-line display in the timer
                    // handlers.
                    serDebug = rxBuf;
                }
            }
            else
                serDebug = rxBuf;
        }

        /// <summary>
        /// Per-tick UI refresh. It shows status text, lists recent scans, sends the configuration
        /// request after a power-off, and shows low-battery LEDs on every tenth tick. While a run
        /// is active it updates the clock from startTime, and it copies changed LCD text into the
        /// labels.
        /// </summary>
        public void timer1_Tick(Object sender, EventArgs e)
        {
            if (!serDebug.Equals(""))
            {
                try
                {
                    // Only text whose fourth character is '>', such as "<01>...", is shown and
                    // cleared; any other text stays in serDebug.
                    if ((serDebug.Length > 3) && (serDebug[0]) == '<' && (serDebug[3]) == '>')
                    {
                        int adr = Convert.ToInt32(serDebug.Substring(1, 2));
                        if (lsNo == 2)
                        {
                            if (adr == lsAdr[0])
                                statusBarL1.Text = String.Format("Start-LS: {0} {1}", adr, serDebug);
                            else if (adr == lsAdr[1])
                                toolStripStatusLabel2.Text = String.Format("Ziel-LS: {0} {1}", adr, serDebug);
                        }
                        else if (lsNo == 1)
                        {
                            statusBarL1.Text = String.Format("Start/Ziel-LS: {0} {1}", adr, serDebug);
                            toolStripStatusLabel2.Text = "";
                        }
                        serDebug = "";

                    }
                }
                catch (Win32Exception)
                {
                }
            }
            if (scanned)
            {
                // Shows the start numbers of the last five scanned rows at most. With 7 rows,
                // start is 2 and rows 2 to 6 fill lsc1 to lsc5. With 3 rows, lsc1 to lsc3 are
                // filled and lsc4 and lsc5 keep their old text.
                int count = dtScan.Rows.Count;
                int start;
                if (count < 5)
                    start = 0;
                else
                    start = count - 5;
                if (start < count)
                {
                    for (int i1 = 0; i1 + start < count; i1++)
                    {
                        DataRow row1 = dtScan.Rows[i1 + start];
                        if (i1 == 0) lsc1.Text = row1["startno"].ToString();
                        if (i1 == 1) lsc2.Text = row1["startno"].ToString();
                        if (i1 == 2) lsc3.Text = row1["startno"].ToString();
                        if (i1 == 3) lsc4.Text = row1["startno"].ToString();
                        if (i1 == 4) lsc5.Text = row1["startno"].ToString();
                    }
                }

                checkBarcodes(btnStartRf);
                scanned = false;
            }
            // modus -1 is set when the display is switched off. The next tick sends one
            // configuration request to address 20, whose command 99 reply sets lsNo and the
            // addresses, and then moves modus to 0 so it is sent only once.
            if (modus == -1)
            {
                serialWrite("<20 00 99 00000001>"); // Request LS-Konfig from LS
                panelVorschau.Visible = false;
                modus = 0;
            }
            // msecCnt cycles from 1 to 10, so the blocks that test for 10 run on every tenth tick.
            if (msecCnt == 10)
                msecCnt = 0;
            msecCnt++;
            if (msecCnt == 10)
            {
                // Low counters above 9 switch the matching LED to image 3. displayEinAus resets
                // both counters.
                if ((ls1LowCnt > 9) || (ls2LowCnt > 9))
                {
                    if (ls1LowCnt > 9)
                        ls1LED.BackgroundImage = imageList1.Images[3];
                    if (ls2LowCnt > 9)
                        ls2LED.BackgroundImage = imageList1.Images[3];
                }
            }
            if (running != 0)
            {
                // In modus 0 with fewer than two barriers, a search text grows by one dot every
                // tenth tick and restarts after eight steps.
                if ((msecCnt == 10) && (lsNo < 2) && (modus == 0))
                {
                    // Zeige Such-String bei Suche nach LS-Aktivierung
                    if (searchCnt < 8) searchCnt++; else searchCnt = 1;
                    if (searchCnt == 1)
                        LCD3.Text = "Suche läuft ";
                    else
                        LCD3.Text = LCD3.Text + ".";
                }
                if ((modus == 1) || (modus == 2))
                {
                    // Elapsed time is split into fields, with milliseconds reduced to hundredths.
                    // For 83.456 s this gives msec 45, sec 23, min 1 and hour 0.
                    DateTime actTime = System.DateTime.Now;
                    TimeSpan elapseTime = actTime.Subtract(startTime);
                    msec = elapseTime.Milliseconds;
                    msec = msec / 10;
                    sec = elapseTime.Seconds;
                    min = elapseTime.Minutes;
                    hour = elapseTime.Hours;
                    showTime();
                }
            }
            // Labels are rewritten only when txtChanged has been set. The time panel is shown only
            // while the second line starts with one of the three run-state prefixes.
            if (txtChanged)
            {
                LCD1.Text = lcdLine0;
                LCD2.Text = lcdLine1;
                LCD3.Text = lcdLine2;
                LCD4.Text = lcdLine3;
                LCD4_1.Text = lcdLine3_1;
                LCD4_2.Text = lcdLine3_2;
                LCD4_3.Text = lcdLine3_3;
                LCD5_2.Text = lcdLine4;
                LCD5_1.Text = LCD2.Text;
                // Timer-Anzeige nur in "Laufzeit" und "Bereit" usw
                panelTime.Visible = ((LCD2.Text.StartsWith("Läuft:")) || (LCD2.Text.StartsWith("Bereit:")) || (LCD2.Text.StartsWith("Laufzeit:")));
                txtChanged = false;
            }
        }


        /// <summary>
        /// Menu handler that opens the chosen COM port. An item text such as "COM 3" becomes
        /// "COM3", and an open port is closed first because SerialPort cannot change PortName while
        /// open. Any failure is shown in a message box.
        /// </summary>
        private void schnittstelleToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            string item = sender.ToString();
            if (item.StartsWith("COM"))
            {
                item = item.Replace(" ", "");
                try
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                    }
                    serialPort1.PortName = item;
                    serialPort1.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Probleme mit der USB-Schnittstelle:\r\n" + ex.ToString());
                }
            }
        }


        /// <summary>
        /// Slower status cycle. It shows "NN.text" debug messages and runs a connection watchdog
        /// that polls the first barrier. It also updates the battery panels for the base and the
        /// first two barriers.
        /// </summary>
        private void timer2_Tick(Object sender, EventArgs e)
        {
            int tmpAdr;
            // Load Display für LS1
            if (!serDebug.Equals(""))
            {
                try
                {
                    // Expects a two-digit address followed by '.', such as "01.text", which gives
                    // address 1 and the text after the dot.
                    if ((serDebug.Length > 3) && (serDebug[2] == '.'))
                    {
                        int adr = Convert.ToInt32(serDebug.Substring(0, 2));
                        if (lsNo == 2)
                        {
                            if (adr == lsAdr[0])
                                statusBarL1.Text = String.Format("Start-LS: {0} {1}", adr, serDebug.Substring(3));
                            else if (adr == lsAdr[1])
                                toolStripStatusLabel2.Text = String.Format("Ziel-LS: {0} {1}", adr, serDebug.Substring(3));
                        }
                        else if (lsNo == 1)
                        {
                            statusBarL1.Text = String.Format("Start/Ziel-LS: {0} {1}", adr, serDebug.Substring(3));
                            toolStripStatusLabel2.Text = "";
                        }
                        serDebug = "";

                    }
                }
                catch (Win32Exception)
                {
                }
            }
            // The watchdog runs only when barriers are configured, the display is not armed and
            // init is 0.
            if ((lsNo > 0) && !bereit && init == 0)
            {
                if (lsNo > 0)
                {
                    // ls1CntRx is cleared before every status request, so it counts replies since
                    // the last request. After more than three requests with nothing received, the
                    // LED goes dark, the send counter restarts and a lost-connection message goes
                    // to serDebug.
                    if ((ls1CntTx > 3) && (ls1CntRx == 0))
                    {
                        ls1LED.BackgroundImage = imageList1.Images[0];
                        ls1CntTx = 0;
                        serDebug = "LS1 Connection Lost";
                    }
                    else
                    {
                        ls1CntRx = 0;
                        // "{0:D2}" pads the address to two digits, so lsAdr[0] = 2 sends
                        // "<02><STATUS>\r".
                        txBuf = String.Format("<{0:D2}><STATUS>\r", lsAdr[0]);
                        serialWrite(txBuf);
                        ls1CntTx++;
                    }
                }
                // For the second barrier this method only checks the counters; it neither sends a
                // request nor increments ls2CntTx.
                if (lsNo == 2)
                {
                    if ((ls2CntTx > 3) && (ls2CntRx == 0))
                    {
                        ls2LED.BackgroundImage = imageList1.Images[0];
                        ls2CntTx = 0;
                        serDebug = "LS2 Connection Lost";
                    }
                }
            }
            // Above 630 the base reading is shown in red and clamped to 850 for the progress bar,
            // so 900 shows as 850. A reading between 431 and 479 is shown in orange with the "über
            // USB" text. Other readings leave the panel as it is.
            if (voltageBasis > 630)
            {
                int voltageBasisInt = 0;
                if (voltageBasis > 850)
                    voltageBasisInt = 850;
                else
                    voltageBasisInt = Convert.ToInt16(voltageBasis);
                loadBasis = voltageBasisInt;
                if (voltageBasis < 600)
                    loadBasis = 600;
                pAkkuBasis.BackColor = System.Drawing.Color.Red;
                pAkkuBasis.Visible = true;
                akkuBasis.Value = loadBasis;
                lBasis.Text = String.Format("{0:f2}V", voltageBasis / 100);
            }
            else
            {
                if ((voltageBasis > 430) && (voltageBasis < 480))
                {
                    int voltageBasisInt = 0;
                    if (voltageBasis > 850)
                        voltageBasisInt = 850;
                    else
                        voltageBasisInt = Convert.ToInt16(voltageBasis);
                    loadBasis = voltageBasisInt;
                    if (voltageBasis < 600)
                        loadBasis = 600;
                    pAkkuBasis.Visible = true;
                    pAkkuBasis.BackColor = System.Drawing.Color.Orange;
                    akkuBasis.Value = loadBasis;
                    lBasis.Text = String.Format("über USB {0:f2}V", voltageBasis / 100);
                }
            }
            // Only indices 0 and 1 have panels. A reading above 590 is clamped to 600..850 for the
            // bar (595 gives 600, 900 gives 850), and the label shows the reading divided by 100,
            // so 735 gives 7.35V.
            for (int i1 = 0; i1 < lsVoltage.Length; i1++)
            {
                int intVal = lsVoltage[i1];
                double tmpC1 = intVal;
                if (intVal > 590)
                {
                    if (i1 == 0)
                    {
                        tmpAdr = lsVoltage[0];
                        if (tmpAdr > 850)
                            loadLS1 = 850;
                        else
                            loadLS1 = Convert.ToInt16(tmpAdr);
                        if (loadLS1 < 600)
                            loadLS1 = 600;
                        pAkkuLS1.Visible = true;
                        akkuLS1.Value = loadLS1;
                        lLs1.Text = String.Format("{0:f2}V", (float)(tmpC1 / 100));
                    }
                    if (i1 == 1)
                    {
                        tmpAdr = lsVoltage[1];
                        if (tmpAdr > 850)
                            loadLS2 = 850;
                        else
                            loadLS2 = Convert.ToInt16(tmpAdr);
                        if (loadLS2 < 600)
                            loadLS2 = 600;
                        pAkkuLS2.Visible = true;
                        akkuLS2.Value = loadLS2;
                        lLs2.Text = String.Format("{0:f2}V", (float)(tmpC1 / 100));
                    }
                }
            }
        }


        /// <summary>
        /// Toggles the display. Switching on shows the LCD labels, starts both timers, waits one
        /// second on the calling thread and runs one timer2 cycle. Switching off hides the labels,
        /// darkens both LEDs, stops the timers and sets modus -1 so a configuration request follows
        /// the next power-on. Both paths then reset the per-run arrays and, once a port has been
        /// found, query the operating mode.
        /// </summary>
        private void displayEinAus(Object sender, EventArgs e)
        {
            if (!powerOn)
            {
                powerOn = true;
                LCD1.Visible = true;
                LCD2.Visible = true;
                LCD3.Visible = true;
                LCD4.Visible = true;
                timer1.Enabled = true;
                timer1.Start();
                timer2.Enabled = true;
                timer2.Start();
                Thread.Sleep(1000); // 1 Sekunde warten damit die angeschlossenen Geräte ihre Init hinter sich haben
                timer2_Tick(sender, new EventArgs());
            }
            else
            {
                powerOn = false;
                LCD1.Visible = false;
                LCD2.Visible = false;
                LCD3.Visible = false;
                LCD4.Visible = false;
                ls1LED.BackgroundImage = imageList1.Images[0];
                ls2LED.BackgroundImage = imageList1.Images[0];
                timer1.Enabled = false;
                timer1.Stop();
                timer2.Enabled = false;
                timer2.Stop();
                modus = -1;
            }
            // New arrays start at zero, so address matching for command 9 and the voltage frames
            // finds no barrier until a command 99 configuration arrives.
            lsAdr = new int[2];
            msec_array = new int[10];
            sec_array = new int[10];
            min_array = new int[10];
            ls1LowCnt = 0;
            ls2LowCnt = 0;
            if (portFound)
                getBetriebsModus();
        }

        /// <summary>
        /// Navigation handler. Home shows the title panels. The competition, connect and
        /// close-display buttons either load the participant list and look for the device, or show
        /// the team-list panels.
        /// </summary>
        private void buttonNavigation_Click(object sender, EventArgs e)
        {
            if (sender.Equals(btnHome))
            {
                panelMainTitle.Visible = true;
                panelMainBasis.Visible = false;
                panelEditTeamliste.Visible = false;
                panelErgebnisse.Visible = false;
                panelDisplayHg.Visible = false;
                panelNavigation.Visible = true;
                panelTeamlistAuswahl.Visible = false;
                load = false;
            } else if (sender.Equals(btnWettkampf) || sender.Equals(btnCloseDisplay) || sender.Equals(btnConnect))
            {
                // The close-display button, a missing competition (wkId < 1) or load being false
                // leads to the team-list branch at the end.
                if (!sender.Equals(btnCloseDisplay) && wkId >= 1 && load)
                {
                    if (!sender.Equals(btnConnect))
                    {
                        // The run state is cleared and powerOn set to false so that displayEinAus
                        // below switches the display on.
                        manuell = false;
                        bereit = false;
                        powerOn = false;
                        modus = 1;
                        lsNo = 0;
                        running = 0;
                        cbDisziplin.Items.Clear();
                        cbGruppe.Items.Clear();
                        displayEinAus(sender, null);
                        // prüfen ob Wettkampf auch Agility und THS enthält
                        if (TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "A1", "", "StartPos", wkId).Rows.Count > 0)
                            cbDisziplin.Items.Add("A1");
                        // A value above 125 restarts at 20. Ten further steps of 10 follow, so the
                        // bar ends 110 above its earlier value, or at 120 after a restart.
                        pgBarLoad.Value = pgBarLoad.Value > 125 ? 20 : pgBarLoad.Value + 10;
                        if (TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "A2", "", "StartPos", wkId).Rows.Count > 0)
                            cbDisziplin.Items.Add("A2");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        if (TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "A3", "", "StartPos", wkId).Rows.Count > 0)
                            cbDisziplin.Items.Add("A3");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        if (TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, "Jumping 1", "", "StartPos", wkId).Rows.Count > 0)
                            cbDisziplin.Items.Add("Jumping 1");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        if (TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, "Jumping 2", "", "StartPos", wkId).Rows.Count > 0)
                            cbDisziplin.Items.Add("Jumping 2");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        if (TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, "Jumping 3", "", "StartPos", wkId).Rows.Count > 0)
                            cbDisziplin.Items.Add("Jumping 3");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        if (TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, "Open", "", "StartPos", wkId).Rows.Count > 0)
                            cbDisziplin.Items.Add("Open");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        //THS
                        if (TeilnehmerDisplay.getAllSpieleTeilnehmerByGruppe(dbCon, "Spiele", "", "StartPos", wkId).Rows.Count > 0)
                            cbDisziplin.Items.Add("Spiele");

                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        if (TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "", "Small", "StartPos", wkId).Rows.Count > 0)
                            cbGruppe.Items.Add("Small");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        if (TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "", "Medium", "StartPos", wkId).Rows.Count > 0)
                            cbGruppe.Items.Add("Medium");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        // dt keeps the Large list so it is still used when the selected discipline
                        // starts with none of the letters tested below.
                        DataTable dt = TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "", "Large", "StartPos", wkId);
                        if (dt.Rows.Count > 0)
                            cbGruppe.Items.Add("Large");
                        pgBarLoad.Value = pgBarLoad.Value + 10;
                        // Stored settings restore discipline and group only when autoLoad and load
                        // are both set; otherwise the first discipline found is selected.
                        Settings settings = Settings.getSettings(dbCon);
                        if (autoLoad && load && settings != null)
                        {
                            cbDisziplin.Text = settings.getDisziplinAttr().toString();
                            cbGruppe.Text = settings.getGruppeAttr().toString();
                        }
                        else
                        {
                            if (cbDisziplin.Items.Count > 0)
                                cbDisziplin.SelectedIndex = 0;
                        }
                        // The first letter of the discipline picks the query: A for A runs, J for
                        // Jumping, O for Open and S for Spiele.
                        if (cbDisziplin.Text.StartsWith("A"))
                            dt = TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                        if (cbDisziplin.Text.StartsWith("J"))
                            dt = TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                        if (cbDisziplin.Text.StartsWith("O"))
                            dt = TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                        if (cbDisziplin.Text.StartsWith("S"))
                            dt = TeilnehmerDisplay.getAllSpieleTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                        setDgvTeilnehmerListe(dt, false);
                        dgvTeilnehmer.Columns["id"].Visible = false;
                        if (autoLoad && load && settings != null)
                        {
                            // Starting at the stored start number, the row pointer walks back
                            // while the run-time column reads zero and stops at row 0. For
                            // example, position 5 with rows 5 and 4 at "0,00" and row 3 at "31,20"
                            // ends on row 3. Both decimal separators are checked, and load is
                            // cleared so this restore happens once.
                            int rowPos = settings.getStartNoAttr().intValue();
                            string attr = cbDisziplin.Text;
                            string testColumn = "";
                            if (attr.StartsWith("A"))
                                testColumn = "A1";
                            else if (attr.StartsWith("J"))
                                testColumn = "J1";
                            else if (attr.StartsWith("O"))
                                testColumn = "O1";
                            else
                                testColumn = "S1";
                            string col = "Laufzeit_" + testColumn;
                            string str = dgvTeilnehmer.Rows[rowPos].Cells[col].Value.ToString();
                            while ((str.Equals("0,00") || str.Equals("0.00")) && rowPos > 0)
                            {
                                rowPos--;
                                str = Convert.ToString(dgvTeilnehmer.Rows[rowPos].Cells[col].Value);
                            }
                            bs.Position = rowPos;
                            load = false;
                        }
                        else
                            bs.MoveFirst();
                        // Default splash text is set only when no first LCD line exists yet.
                        if (lcdLine0.Equals(""))
                        {
                            lcdLine0 = "TimeTracker " + version;
                            lcdLine1 = "Zeitmesssystem für";
                            lcdLine2 = "Agility und THS   ";
                            lcdLine3 = "";
                        }
                        pgBarLoad.Visible = false;
                        panelTeamlistAuswahl.Visible = false;
                        panelMainTitle.Visible = false;
                        panelNavigation.Visible = false;
                        panelMainBasis.Visible = true;
                        panelDisplayHg.Visible = true;
                        panelErgebnisse.Visible = true;
                    }
                    
                    // Port search tries VID1/PID1 first and falls back to VID/PID. It skips COM1
                    // and lower by parsing the number after "COM", and tries no further port once
                    // getBetriebsModus returns true. An open port is closed and there is a 10 ms
                    // pause before the name changes.
                    if (!portFound)
                    {
                        portNames = ComPortNames(VID1, PID1);
                        if (portNames.Count < 1)
                            portNames = ComPortNames(VID, PID);
                        foreach (string s in portNames)
                        {
                            if (Convert.ToInt32(s.Substring(3)) > 1 && !portFound)
                            {
                                try
                                {
                                    if (serialPort1.IsOpen)
                                    {
                                        serialPort1.Close();
                                    }
                                    Thread.Sleep(10);
                                    serialPort1.PortName = s;
                                    portFound = getBetriebsModus();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Probleme mit der USB-Schnittstelle:\r\n" + ex.ToString());
                                }
                            }
                        }
                    }
                } else
                {
                    // Shows the team-list selection and editing panels instead of the timing
                    // display.
                    panelDisplayHg.Visible = false;
                    panelMainTitle.Visible = false;
                    panelMainBasis.Visible = true;
                    panelNavigation.Visible = true;
                    panelTeamlistAuswahl.Visible = true;
                    panelErgebnisse.Visible = false;
                    panelEditTeamliste.Visible = true;
                }
            }
        }
    }
}
