/*
 * Runs the timing side of the form. It probes a serial base station and sends it framed text
 * commands that end in a carriage return. Button presses become mode changes, start and stop
 * commands and display text. State is shared through form fields: modus holds the current step (1
 * course run, 2 final sprint, 4 the choice between them, 90 and above settings entry), running,
 * bereit and firstRun track the timing cycle, and the lcdLine fields plus txtChanged pass display
 * text on. runningStop writes the measured time into the participant grid, and checkBarcodes
 * reorders start positions from scanned start numbers and stores them through the database
 * library. The small get and set helpers move control access onto the UI thread with Invoke.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Linq;
using System.IO;
using System.Timers;

using AgilityDbBib;


namespace TT_Display
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens the port if needed, then sends the probe frame until a reply shows up in rxBuf,
        /// which is filled outside this method. A reply shaped like a frame marks the port as
        /// found, sets the barrier count and sends two follow-up frames. Any other reply gets a
        /// different pair of frames. Either kind of reply sets modus to 4. The three caught
        /// exception types all show panelNotConnected and return false. The port is left as it is,
        /// so the caller decides what to do next.
        /// </summary>
        private bool getBetriebsModus()
        {
            // Reset first so that a probe that gets no answer returns false, even if an earlier
            // call had found a port.
            portFound = false;
            int cnt = 0;


            try
            {


                if (!serialPort1.IsOpen)
                {
                    serialPort1.Open();
                }


                // Cleared so the loop condition reacts only to replies that arrive after this
                // probe.
                rxBuf = "";


                // At most four sends, with cnt running from 1 to 4. With no answer the calling
                // thread blocks for about 800 ms.
                do
                {

                    serialWrite("<20 00 99 00000001>");

                    Thread.Sleep(200);



                    cnt++;

                }
                while (rxBuf.Equals("") && cnt < 4);

                if (!rxBuf.Equals(""))
                {
                    // Only the start is anchored. "<20 00 99 00000001>" matches: three two-digit
                    // groups, each followed by a space, then eight digits inside angle brackets.
                    // Trailing text after the closing bracket is allowed.
                    if (Regex.IsMatch(rxBuf, @"^<(\d{2}\s){3}\d{8}>.*?"))
                    {
                        // If both addresses are positive, lsNo ends as 2. If only lsAdr[1] is
                        // positive, lsNo is also 2. If neither is positive, lsNo keeps its earlier
                        // value.
                        if (lsAdr[0] > 0) { lsNo = 1; ls1LED.BackgroundImage = imageList1.Images[1]; }
                        if (lsAdr[1] > 0) { lsNo = 2; ls2LED.BackgroundImage = imageList1.Images[1]; }
                        portFound = true;
                        panelNotConnected.Visible = false;
                        serialWrite("<20 00 07 00000000>");
                        Thread.Sleep(400);
                        serialWrite("<20 00 10 00000000>");
                        Thread.Sleep(400);
                    }
                    else
                    {
                        serialWrite("<20 00 07 00000000>");
                        Thread.Sleep(400);
                        serialWrite("<20 00 99 00000001>");
                       
                    }
                   // Set whenever any reply arrived, whether it matched or not. Button handlers
                   // treat 4 as the state where a run type can be picked.
                   modus = 4;
                }
            }
            catch (UnauthorizedAccessException)
            {
                portFound = false;
                panelNotConnected.Visible = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                portFound = false;
                panelNotConnected.Visible = true;
            }
            catch (System.IO.IOException)
            {
                portFound = false;
                panelNotConnected.Visible = true;
            }

            // The status bar changes only on success. A failed probe leaves the previous text in
            // place.
            if (portFound == true)
            {
                statusBarL1.Text = "Basis an Port " + serialPort1.PortName + " angeschlossen.";
            }
            return portFound;

        }


        /// <summary>
        /// Appends "\r" to every text sent and sends nothing while manuell is set. If the port is
        /// closed, the write is skipped without error. An IOException during the write triggers
        /// recovery: the port object is rebuilt, the USB ports are scanned again, each one is
        /// probed, and the failed text is sent again once a base answers. getBetriebsModus itself
        /// calls this method, so a further IOException while probing enters this recovery again.
        /// </summary>
        private void serialWrite(string txBuf)
        {
            if (!manuell)
            {
                try
                {
                    if (serialPort1.IsOpen)
                        serialPort1.Write(txBuf + "\r");
                }
                catch (System.IO.IOException)
                {
                    // The handler is detached before Dispose, so the discarded port object no
                    // longer calls into the form. It is attached again to the new object a few
                    // lines below.
                    this.serialPort1.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
                    this.serialPort1.Dispose();
                    this.serialPort1 = new SerialPort(this.components);
                    this.serialPort1.BaudRate = 57600;
                    this.serialPort1.PortName = "COM7";
                    this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);

                    // Ports matching the first VID/PID pair are preferred. The second pair is
                    // scanned only when the first finds none.
                    portNames = ComPortNames(VID1, PID1);

                    if (portNames.Count < 1)
                    {
                        portNames = ComPortNames(VID, PID);
                    }

                    portFound = false;
                    // The Schnittstellen menu is rebuilt from scratch, with one item per detected
                    // port.
                    this.schnittstellenToolStripMenuItem.DropDown.Items.Clear();
                    foreach (String s in portNames)
                    {
                        // Expects names with a three-letter prefix. "COM12" gives portNr 12 and
                        // the menu text "COM 12". A non-numeric rest makes Convert throw.
                        int portNr = Convert.ToInt32(s.Substring(3));
                        ToolStripMenuItem portItem = new ToolStripMenuItem(s);
                        portItem.Text = s.Substring(0, 3) + " " + s.Substring(3);
                        portItem.Image = null;
                        portItem.Click += new System.EventHandler(this.schnittstelleToolStripMenuItem_Click);
                        this.schnittstellenToolStripMenuItem.DropDown.Items.Add(portItem);

                        statusBarL1.Text = "Suche Basisstation ....";
                        // Port number 1 is never probed. Probing stops at the first port that
                        // answers, but the remaining ports are still added to the menu.
                        if (portNr > 1 && portFound == false)
                        {
                            // SerialPort does not allow PortName to change while the port is open,
                            // so it is closed before the new name is set.
                            serialPort1.Close();

                            serialPort1.PortName = s;
                            portFound = getBetriebsModus();

                        }

                    }
                    // the command that failed is sent again on the port that was found
                    if (portFound)
                    {
                        serialWrite(txBuf);
                    }

                }
            }
        }

        #region user code


        /// <summary>
        /// Waits one second, sends "+++" and then polls rxBuf every millisecond for "OK", giving up
        /// after 1000 polls. After that it sends the ATCN line with channel formatted to at least
        /// two digits (5 becomes "05", 123 stays "123"), then ATAC and ATDN, each followed by 100
        /// ms. The whole call blocks the calling thread for at least 1.3 s.
        /// </summary>
        private void changeChannel()
        {
            int tN = 0;

            Thread.Sleep(1000);
            serialWrite("+++");
            do
            {
                Thread.Sleep(1);
                tN++;
            }
            while (rxBuf.Contains("OK") == false && tN < 1000);

            if (tN < 1500)
            {
                serialWrite(String.Format("ATCN{0:D2}\r", channel));
                Thread.Sleep(100);
                serialWrite("ATAC");
                Thread.Sleep(100);
                serialWrite("ATDN");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// One handler shared by the keypad buttons. It branches on which button was the sender and
        /// on modus. When keyReceived is set, the command that a press would normally send to the
        /// base is left out. The flag is cleared at the end of every call.
        /// </summary>
        private void button_Click(object sender, System.EventArgs e)
        {
            // Counts passes of the ready loop near the end, which is limited to three.
            int zahl = 0;


            // Wertvorgabe für Kanaleinstellungen (Neu - Poweroff)
            if(modus > 90)
            {
                // While fewer than three characters are held, any button routed here in these
                // modes appends its Text to wertBuf. Modus 93 labels the entry as a voltage, and
                // every other mode above 90 labels it as a channel.
                if (wertBuf.Length < 3)
                {
                    var button = (Button)sender;
                    wertBuf = wertBuf + button.Text;

                    String lineVal;
                    if (modus == 93)
                        lineVal = "Spannungswert: " + wertBuf;
                    else
                        lineVal = "Kanal: " + wertBuf;

                    LCD2.Text = lineVal;

                    // On the third character the preview panel is hidden, so the entry line stays
                    // readable.
                    if (wertBuf.Length == 3)
                    {
                        panelVorschau.Visible = false;
                        LCD4.Text = "";
                    }
                }
                // Confirming needs all three characters plus button12. With modus above 90, the
                // button12 branch further down does nothing, because it requires modus below 10.
                if (wertBuf.Length == 3 && sender.Equals(button12))
                {
                    if (modus == 93)
                    {
                        // lsAdr[0] becomes a two-digit prefix. For example, address 3 gives
                        // "03.DEFAULTU:" followed by the entry.
                        txBuf = String.Format("{0:D2}.DEFAULTU:{1:D3}\r", lsAdr[0], wertBuf);

                        serialWrite(txBuf);
                    }
                    if(modus == 94)
                    {
                        // Builds the number from the three characters. "042" gives 0*100 + 4*10 +
                        // 2 = 42. The characters are not checked to be digits.
                        channel = (wertBuf[0] - '0') * 100;
                        int tens = (wertBuf[1] - '0') * 10;
                        channel = channel + tens;
                        int einer = wertBuf[2] - '0';
                        channel = channel + einer;

                        // The NEWCHAN line is sent first. changeChannel then runs the AT sequence
                        // with the channel parsed above.
                        txBuf = "NEWCHAN:" + String.Format("{0:D3}\r", wertBuf);
                        serialWrite(txBuf);

                        changeChannel();
                    }
                    panelVorschau.Visible = false;
                    LCD4.Text = "";                    
                }
            }



            // The release frame is sent only for a local press. When a timing cycle is armed but
            // not running in a course run or final sprint, the press also calls ls1Ausgeloest
            // directly.
            if (sender.Equals(button11))
            {
                // Start freigeben
                if (keyReceived == false)
                {
                    serialWrite("<20 00 04 00000001>");
                }
                if (bereit == true && running == 0)
                {
                    if (modus == 1 || modus == 2)
                    {
                        ls1Ausgeloest();
                    }
                }
            }

            // The course-run frame goes out only after the first run has been handled, and the
            // press forces modus 1. From the choice state or an existing course run, the header is
            // then chosen by barrier count, and lsNo 0 switches to simulation.
            if (sender.Equals(button1))     // Parcours - Lauf anfordern
            {
                if (keyReceived == false && firstRun == false)
                {
                    serialWrite("<20 00 01 00000000>");

                    modus = 1;
                }
                if (modus == 4 || modus == 1)
                {
                    simulation = false;
                    if (lsNo == 0)
                    {
                        simulation = true;
                        lcdLine0 = "Agility (Simulation)";

                    }
                    else if (lsNo == 1)
                    {
                        lcdLine0 = "Agility (1 LS)";
                    }
                    else if (lsNo == 2)
                    {
                        lcdLine0 = "Agility (2 LS)";
                    }
                    // The single spaces count as empty lines. The button12 branch checks lcdLine1
                    // against " " to decide whether a result is ready to save.
                    lcdLine1 = " ";
                    lcdLine2 = " ";
                    lcdLine3 = " ";

                    getDgvColValue(1);
                    getDgvColValue(2);
                    // getDgvColValue has branches only for 1 and 2, so this call just shows the
                    // preview panel and sets txtChanged.
                    getDgvColValue(3);
                    modus = 1;

                }
            }
            // From the choice state this starts a final sprint, which needs two barriers to run
            // without simulation. From modus 90 it switches test mode on or off instead.
            if (sender.Equals(button2))     // Schlusstspurt - Lauf
            {
                if (keyReceived == false)
                {
                    serialWrite("<20 00 02 00000000>");
                }
                if (modus == 4)     // Wenn Backmodus dann Schlussspurt - Lauf
                {
                    if (lsNo < 2)
                    {
                        LCD1.Text = "THS (Simulation)";
                        simulation = true;
                    }
                    else
                    {
                        LCD1.Text = "THS";

                    }
                    LCD2.Text = " ";
                    LCD3.Text = " ";
                    panelVorschau.Visible = true;
                    // Reads the preview straight from columns 3, 5 plus 6, and 7 of the selected
                    // row. At least one row must be selected, or SelectedRows[0] throws.
                    LCD4_1.Text = dgvTeilnehmer.SelectedRows[0].Cells[3].Value.ToString();
                    LCD4_2.Text = dgvTeilnehmer.SelectedRows[0].Cells[5].Value.ToString() + " " +
                                       dgvTeilnehmer.SelectedRows[0].Cells[6].Value.ToString();
                    LCD4_3.Text = dgvTeilnehmer.SelectedRows[0].Cells[7].Value.ToString();

                    modus = 2;
                    lcdLine0 = LCD1.Text;
                }
                else if (modus == 90)
                { // Umschaltung in Testmodus wird angefordert
                    if (testmodus)
                    {
                        testmodus = false;
                        LCD1.Text = "Testmodus aus";
                    }
                    else
                    {
                        testmodus = true;
                        LCD1.Text = "Testmodus aktiv";
                    }
                    panelVorschau.Visible = false;
                    LCD2.Text = "";
                    LCD3.Text = "";
                    LCD4.Text = "";
                    LCD4_1.Text = "";
                    LCD4_2.Text = "";
                    LCD4_3.Text = "";

                    bereit = true;

                    // The same TESTMODUS line is sent for both directions, so the form tracks the
                    // current state only in testmodus.
                    txBuf = String.Format("TESTMODUS!\r\0", lsAdr[1]);
                    serialWrite(txBuf);


                }
            }

            // Returns to the choice state from any timing mode below 10 or any settings mode above
            // 80. It clears the cycle flags, redraws the two-item menu for the current barrier
            // count, and tells the first barrier to reinitialise.
            if (sender.Equals(button10))     // Parcours - Lauf zurück
            {

                if (modus < 10 || modus > 80)
                {
                    // Falls im Testmodus den auch wieder aus
                    if(testmodus)
                    {
                        // Sending the toggle line again switches test mode off on the remote side,
                        // so both sides stay in step.
                        txBuf = String.Format("TESTMODUS!\r\0", lsAdr[1]);
                        serialWrite(txBuf);
                        testmodus = false;
                    }

                    rejustage = false;
                    bereit = false;
                    running = 0;
                    modus = 4;
                    btnRunning.Text = "Start freigeben";
                    panelVorschau.Visible = false;
                    if (lsNo == 0)
                    {
                        LCD1.Text = "1. Agility (Simul.)";
                        LCD2.Text = "2. THS (Simulation)";
                        simulation = true;
                    }
                    else if (lsNo == 1)
                    {
                        LCD1.Text = "1. Agility (1 LS)";
                        LCD2.Text = "2. THS (Simulation)";
                    }
                    else if (lsNo == 2)
                    {
                        LCD1.Text = "1. Agility (2 LS)";
                        LCD2.Text = "2. THS";
                    }
                    LCD3.Text = "                    ";
                    LCD4.Text = "                    ";
                    if (lsNo > 0)
                    {
                        // Only sent when a barrier is present. Address 3 gives "03.INITBRK!\r".
                        txBuf = String.Format("{0:D2}.INITBRK!\r", lsAdr[0]);
                        serialWrite(txBuf);
                    }
                    init = 0;

                    if (keyReceived == false)
                    {
                        serialWrite("<00><KEY><10>");

                    }
                }
            }

            // Drives the timing cycle. When a cycle is armed and not disqualified, a local press
            // stops it through runningStop. Otherwise the press arms the next run: the previous
            // result may be saved, fault counters and time are reset, the header is rebuilt, and
            // the ready sequence is sent to the base.
            if (sender.Equals(button12))    //Zeitmessung aktivieren, starten, stoppen
            {
                if(modus < 10)
                {


                    if (bereit && !disqual)
                    {
                        // Records whether timing was already stopped. The later fault reset reads
                        // this, and it is cleared again once the run has been armed.
                        fromMenu = (running == 0);
                        if (keyReceived == false)
                        {
                            abbruch = false;
                            runningStop();
                            Thread.Sleep(10);
                            btnRunning.Text = "Start freigeben";
                        }
                    }
                    else
                    {

                        if (modus != 2)
                        {
                            // A final sprint keeps modus 2. Any other timing mode becomes a course
                            // run.
                            modus = 1;
                        }

                        if (cbWhiteDog.Checked == false)
                        {
                            int startSpalte = 0;
                            var dText = cbDisziplin.Text;

                            // The result column block depends on the first letter of the
                            // discipline text: A gives 16, J 20, O 24, and anything else 28.
                            if (dText.StartsWith("A"))
                            {   // Agility + THS
                                startSpalte = 16;
                            }
                            else if (dText.StartsWith("J"))
                            {   // Jumping + Long
                                startSpalte = 20;
                            }
                            else if (dText.StartsWith("O"))
                            {   // Ohne 1. Hürde
                                startSpalte = 24;
                            }
                            else
                            { // Team
                                startSpalte = 28;

                            }
                            var laufzeit = dgvTeilnehmer.SelectedRows[0].Cells[startSpalte].Value.ToString();
                            // Parsed as (time not zero and lcdLine1 not blank) or disqual. Both
                            // separators are accepted because the stored time is formatted with
                            // the current culture. For example, "12.34" with lcdLine1 "Laufzeit:"
                            // saves the result and moves to the next participant.
                            if (!laufzeit.Equals("0.00") && !laufzeit.Equals("0,00") && !lcdLine1.Equals(" ") || disqual)
                            {
                                // naechsten Teilnehmer vorspringen
                                saveTeilnehmerResults();
                            }
                        }
                        // wenn kein Verweigerungs- bzw. Fehlerkontext-Menü gezeigt wird dann Fehler auf 0 setzen.
                        if (!keyReceived && !fromMenu)
                        {
                            verweigerungen = 0;
                            fehler = 0;
                        }





                        // With every counter at zero, showTime formats "0.00" and, when not armed,
                        // shows "Bereit:".
                        lsCnt1 = 0;
                        lsCnt2 = 0;
                        hour = 0;
                        min = 0;
                        sec = 0;
                        msec = 0;
                        btnRunning.Text = "Manuell starten";



                        if (modus == 1)
                        {
                            if (lsNo == 0)
                            {
                                lcdLine0 = "Agility (Simulation)";
                                simulation = true;
                            }
                            else if (lsNo == 1)
                            {
                                lcdLine0 = "Agility (1 LS)";
                            }
                            else if (lsNo == 2)
                            {
                                lcdLine0 = "Agility (2 LS)";
                            }
                        }
                        else if (modus == 2)
                        {
                            if (lsNo == 0 || lsNo == 1)
                            {
                                lcdLine0 = "THS (Simulation)";
                                simulation = true;
                            }
                            else if (lsNo == 2)
                            {
                                lcdLine0 = "THS (2 LS)";
                            }
                        }

                        showTime();

                        // Auf DIsplay muss gelöscht werden
                        lcdLine3 = "                       ";
                        lcdLine2 = "                       ";


                        // Arms the cycle, so the next button12 press goes to the stop path above.
                        bereit = true;
                        fromMenu = false;

                    }
                    if (keyReceived == false)
                    {

                        // The first manual start sends 04 and a stop sends 05. Otherwise a course
                        // run is forced unless a final sprint is selected, then 03 is sent up to 3
                        // times, 200 ms apart, until bereitReceived is set.
                        if (btnRunning.Text.Equals("Manuell starten") && firstRun == true)
                        {
                            serialWrite("<20 00 04 00000001>");

                            firstRun = false;

                        }
                        else if (btnRunning.Text.Equals("Manuell stoppen"))
                        {   // Ende Signal LS2 <05>
                                                            

                            serialWrite("<20 00 05 00000001>");

                            firstRun = false;
                        }
                        else
                        {
                            // Outside a course run or final sprint, the course-run frame is sent
                            // first, with 150 ms for the base to react.
                            if (modus != 1 && modus != 2)
                            {
                                serialWrite("<20 00 01 00000000>");
                                Thread.Sleep(150);
                                modus = 1;
                            }

                            // If the stop path above has just set the button text to "Start
                            // freigeben", nothing is sent and the loop ends after three passes
                            // with no delay.
                            do
                            {
                                if (!btnRunning.Text.Equals("Start freigeben"))
                                {

                                    serialWrite("<20 99 03 00000001>");

                                    Thread.Sleep(200);

                                }

                                zahl++;

                            }
                            while (bereitReceived == false && zahl < 3);

                            // Cleared so that the next arming waits for a fresh ready reply. The
                            // flag is set outside this method.
                            bereitReceived = false;
                        }
                    }
                    if(disqual)
                    {
                        // After a disqualification the button text is set for a new manual start,
                        // whichever text the branches above chose. The flag is then cleared for
                        // the next participant.
                        btnRunning.Text = "Manuell starten";
                    }
                    disqual = false;
                }
            }

            // Cleared on every call, so the flag only affects the press that was in progress when
            // it was set.
            keyReceived = false;
        }

        #endregion

        // Zeitmessung ermitteln und auf Display anzeigen
        public void showTime()
        {
            // Every branch turns the counters into a total number of seconds plus a two-digit
            // fraction and stores it in lcdLine4. Only the label in lcdLine1 differs: a result
            // after a stop, "Bereit:" or "Laufzeit:" when not armed, and "Läuft:" while running.
            // Setting txtChanged signals that the lines need to be sent out.
            string tString;

            if ((running == 0) && (bereit == true))
            {

                if (hour > 0)
                {
                    // Hours and minutes are folded into seconds. hour 1, min 2, sec 3, msec 4
                    // gives (2 + 60) * 60 = 3720, so the result is "3723.04".
                    int min1 = (min + hour * 60) * 60;
                    lcdLine4 = String.Format("{0:0}.{1:00}", sec + min1, msec);
                }
                else
                {
                    int min1 = min * 60;
                    lcdLine4 = String.Format("{0:0}.{1:00}", sec + min1, msec);
                }
                lcdLine1 = "Laufzeit:           ";
                // Reached only when armed and stopped, so a result is shown once and the cycle is
                // disarmed.
                bereit = false;
            }
            else if ((running == 0) && (bereit == false))
            {
                if (hour > 0)
                {
                    int min1 = (min + hour * 60) * 60;
                    lcdLine4 = String.Format("{0:0}.{1:00}", sec + min1, msec);
                }
                else
                {
                    int min1 = min * 60;
                    lcdLine4 = String.Format("{0:0}.{1:00}", sec + min1, msec);
                }

                // The decimal separator comes from the current culture, so both forms of zero are
                // checked.
                if ((lcdLine4.Equals("0,00")) || (lcdLine4.Equals("0.00")))
                {
                    tString = "Bereit:             ";
                }
                else
                {
                    tString = "Laufzeit:           ";
                }

                lcdLine1 = tString;
            }
            else if (running != 0)
            {
                if (hour > 0)
                {
                    int min1 = (min + hour * 60) * 60;
                    lcdLine4 = String.Format("{0:0}.{1:00}", sec + min1, msec);
                }
                else
                {
                    int min1 = min * 60;
                    lcdLine4 = String.Format("{0:0}.{1:00}", sec + min1, msec);
                }
                lcdLine1 = "Läuft:              ";
                lcdLine3 = "                    ";
            }
            txtChanged = true;

        }

        /// <summary>
        /// Stops timing and stores the result, but only when the parenthesised condition holds.
        /// Because &amp;&amp; binds tighter than ||, a course run with one barrier stops only after
        /// 3 s or more, after a minute, or on a local press. A disqualification, two barriers,
        /// simulation or any modus above 1 stops at once. For example, modus 1, lsNo 1, keyReceived
        /// set, min 0, sec 2 returns without stopping.
        /// </summary>
        private void runningStop()
        {
            if (disqual || modus == 1 && lsNo == 2 || modus == 1 && lsNo == 1 && (sec >= 3 || min > 0 || keyReceived == false)
                 || simulation == true || modus > 1)
            {
                // The grid is enabled again, so another participant can be selected once timing
                // has stopped.
                dgvTeilnehmer.Enabled = true;
                running = 0;  // Stop
                abbruch = false;
                lcdLine3 = "                       ";
                txtChanged = true;

                if (modus == 2)
                {
                    // In the final sprint the lap time comes from the time arrays, indexed by
                    // barrier 1's count in simulation and by barrier 2's count otherwise. Without
                    // a trigger of barrier 2 the current time is shown.
                    if (lsCnt1 > 1 && lsCnt2 < 2 || !simulation && lsCnt2 < 1)
                    {   // die Zeit von LS1 anzeigen
                        showTime();
                    }
                    else
                    {
                        if (simulation)
                        {
                            msec = msec_array[lsCnt1 - 1];
                            sec = sec_array[lsCnt1 - 1];
                            min = min_array[lsCnt1 - 1];
                        }
                        else
                        {
                            msec = msec_array[lsCnt2 - 1];
                            sec = sec_array[lsCnt2 - 1];
                            min = min_array[lsCnt2 - 1];
                        }
                        showTime();

                    }
                }
                // Nur für den Parcours - Lauf
                if (modus == 1)
                {

                    showTime();
                }
                if (cbWhiteDog.Checked == false)
                {
                    // Fetches the discipline text through the UI thread into objText. objText is
                    // also written by getGruppeText, so it is read straight away.
                    getDisziplinText();

                    int startSpalte = 0;
                    if (objText.StartsWith("A"))
                    {   // Agility + THS
                        startSpalte = 16;
                    }
                    else if (objText.StartsWith("J"))
                    {   // Jumping + Long
                        startSpalte = 20;
                    }
                    else if (objText.StartsWith("O"))
                    {   // Ohne 1. Hürde
                        startSpalte = 24;
                    }
                    else
                    { // Team
                        startSpalte = 28;

                    }
                    int col = startSpalte;
                    // The +4 offset applies only when objText is exactly "2".
                    if (objText.Equals("2"))
                    {
                        col = startSpalte + 4;
                    }
                    if (disqual)
                    {
                        // For Agility, col is 16. A disqualification writes "0" to cells 14 and
                        // 15, "0.00" to cell 16 and "X" to cell 17.
                        dgvTeilnehmer.SelectedRows[0].Cells[col - 2].Value = "0";
                        dgvTeilnehmer.SelectedRows[0].Cells[col - 1].Value = "0";
                        dgvTeilnehmer.SelectedRows[0].Cells[col].Value = "0.00";
                        // Bei Disqual wird der Laufstatus auf X gesetzt
                        dgvTeilnehmer.SelectedRows[0].Cells[col + 1].Value = "X";
                    }
                    else
                    {
                        int m1 = min * 60;
                        // min 1, sec 5, msec 7 is written as "65.07", using the current culture's
                        // separator.
                        dgvTeilnehmer.SelectedRows[0].Cells[col].Value = String.Format("{0:0}.{1:00}", sec + m1, msec);
                        dgvTeilnehmer.SelectedRows[0].Cells[col + 1].Value = "";
                    }

                }
                // Basis piepen lassen wenn Zeitmessung gestoppt wird
                if (received == false)
                {
                    // The stop frame is sent only when received is false. That flag is set outside
                    // this method.
                    serialWrite("<20 00 05 00000001>");
                }
                setStreckenAttributes(tbStdZeit);

                // Goes through the Invoke helper, which also refreshes the next-participant
                // labels, because this method may run off the UI thread.
                setBtnRunningText("Start freigeben");

                if (barcodeActive)
                {
                    checkBarcodes(null);
                }

            }
        }

        /// <summary>
        /// Does anything only while the results panel is shown. It compares the scanned start list
        /// in dtScan with the grid from the current row onwards. When nothing has been scanned, it
        /// seeds dtScan from the rows already run. When auto scan is on, or the caller passes
        /// cbAutoScan, it moves scanned participants to their scanned positions and saves each
        /// changed position to the database.
        /// </summary>
        private void checkBarcodes(object sender)
        {
            if (panelErgebnisse.Visible)
            {
                posInRun = dgvTeilnehmer.CurrentCell.RowIndex;
                if (panelErgebnisse.Visible)
                {
                    if (!cbAutoScan.Checked)
                    {
                        gbStartRf.Visible = true;
                        panelInfo.BackColor = Color.Chartreuse;
                    }
                    else
                    {
                        gbStartRf.Visible = false;
                        panelInfo.BackColor = Color.WhiteSmoke;
                    }
                }

                // Starting is allowed only if scans exist and cover the current row index.
                if (dtScan.Rows.Count != 0 && dtScan.Rows.Count >= posInRun)
                {
                    panelNewScann.Visible = false;
                    btnStartRf.Enabled = true;
                    btnRunning.Enabled = true;
                }
                else
                {
                    panelNewScann.Visible = true;
                    btnStartRf.Enabled = false;
                    btnRunning.Enabled = false;
                }
                if (dtScan.Rows.Count == 0)
                {
                    // Seeds dtScan with every row from 0 to the current one, giving them positions
                    // 1, 2, and so on, and colours them. This makes the rows already run count as
                    // scanned.
                    if (dgvTeilnehmer.CurrentCell.RowIndex > 0)  // In der Ergebnisanzeige steht schon eine Startnummer an der aktuellen Stelle
                    {
                        var i = 0;
                        do
                        {
                            var startNummer3 = dgvTeilnehmer.Rows[i].Cells["StartNr"].Value.ToString();

                            DataRow newDt = dtScan.NewRow();
                            newDt["startpos"] = (dtScan.Rows.Count + 1).ToString();
                            newDt["startno"] = startNummer3;
                            dtScan.Rows.Add(newDt);
                            dgvTeilnehmer.Rows[i].DefaultCellStyle.BackColor = Color.Chartreuse;
                            i++;
                        }
                        while (i <= dgvTeilnehmer.CurrentCell.RowIndex);

                        // Label mit generierten Startpositionen setzen
                        var last = dtScan.Rows.Count;
                        var start2 = 0;
                        // Shows at most the last five seeded start numbers. With 7 rows, start2 is
                        // 2 and rows 2 to 6 fill lsc1 to lsc5. With 3 rows, only lsc1 to lsc3
                        // change.
                        if (last >= 5)
                        {
                            start2 = last - 5;
                        }
                        if (start2 < last)
                        {
                            var j = 0;
                            do
                            {
                                var row = dtScan.Rows[j + start2];
                                if (j == 0)
                                {
                                    lsc1.Text = row["startno"].ToString();
                                }
                                if (j == 1)
                                {
                                    lsc2.Text = row["startno"].ToString();
                                }
                                if (j == 2)
                                {
                                    lsc3.Text = row["startno"].ToString();
                                }
                                if (j == 3)
                                {
                                    lsc4.Text = row["startno"].ToString();
                                }
                                if (j == 4)
                                {
                                    lsc5.Text = row["startno"].ToString();
                                }

                                j++;
                            }
                            while (j + start2 < last);
                        }
                    }
                    System.Windows.Forms.MessageBox.Show("Der Barcode Scanner wurde aktiviert, jedoch noch keine weiteren Starter gescannt.\r\nBitte scannen Sie jetzt die nächsten Starter ein.");

                    // Start darf erst erfolgen wenn Scann beendet wurde
                    btnRunning.Enabled = false;
                }
                // After seeding above, the count is no longer zero, so the reordering below can
                // run in the same call.
                if (dtScan.Rows.Count > 0 && dtScan.Rows.Count + 1 > posInRun)
                {
                    if (cbAutoScan.Checked || sender != null && sender.Equals(cbAutoScan))
                    {
                        var i = posInRun;
                        if (i < dtScan.Rows.Count)
                        {
                            do
                            {
                                var dgvRow = dgvTeilnehmer.Rows[i];
                                var row = dtScan.Rows[i];
                                // Start numbers must fit a 16-bit integer, or Convert throws.
                                var startNr = Convert.ToInt16(row["startno"].ToString());
                                if (startNr != Convert.ToInt16(dgvRow.Cells["StartNr"].Value.ToString()))
                                {

                                    // Walks down from row i. Each row that does not match gets
                                    // position j+2, which moves it back one place, and the
                                    // matching row gets i+1. For example, rows 2 to 4 holding 10,
                                    // 11 and 12 with scan 12 at i=2 end up with positions 4, 5 and
                                    // 3, so after sorting 12 sits at index 2.
                                    var j = i;
                                    if (i < dgvTeilnehmer.Rows.Count)
                                    {
                                        do
                                        {
                                            if (dgvTeilnehmer.Rows[j].Cells["startnr"].Value.ToString().Equals(startNr.ToString()))
                                            {
                                                dgvTeilnehmer.Rows[j].Cells["startpos"].Value = (i + 1).ToString();
                                                TeilnehmerDisplay td1 = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, startNr, wkId);
                                                td1.getStartPosAttr().setValue(i + 1);
                                                // Every changed position is written to the database
                                                // straight away, row by row, before the grid is
                                                // sorted.
                                                td1.syncMitDB(dbCon);
                                                break;
                                            }
                                            else
                                            {
                                                dgvTeilnehmer.Rows[j].Cells["startpos"].Value = (j + 2).ToString();
                                                TeilnehmerDisplay td1 = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, Convert.ToInt16(dgvTeilnehmer.Rows[j].Cells["startnr"].Value.ToString()), wkId);
                                                td1.getStartPosAttr().setValue(j + 2);
                                                td1.syncMitDB(dbCon);
                                                j++;
                                            }
                                        }
                                        while (j < dgvTeilnehmer.Rows.Count);
                                    }
                                    // Sorting puts the rows into the new position order, so the
                                    // next i compares against the reordered grid.
                                    dgvTeilnehmer.Sort(dgvTeilnehmer.Columns["StartPos"], ListSortDirection.Ascending);
                                }
                                i++;
                            }
                            while (i < dtScan.Rows.Count);

                        }

                        // Marks the first rows, one per scanned entry, as done.
                        var cr = 0;
                        if (cr < dtScan.Rows.Count)
                        {
                            do
                            {
                                dgvTeilnehmer.Rows[cr].DefaultCellStyle.BackColor = Color.Chartreuse;
                                cr++;
                            }
                            while (cr < dtScan.Rows.Count);
                        }

                        panelInfo.BackColor = Color.WhiteSmoke;
                        gbStartRf.Visible = false;

                        btnStartRf.Enabled = false;
                        btnRunning.Enabled = true;

                    }
                }
                else if (dtScan.Rows.Count == 0)
                {
                    // With nothing scanned, the start-release group is shown but its button stays
                    // disabled until scans arrive.
                    gbStartRf.Visible = true;
                    btnStartRf.Enabled = false;
                }
                
            }
        }

        /// <summary>
        /// Only checking the box has an effect. Passing cbAutoScan as the sender forces the
        /// reordering branch in checkBarcodes.
        /// </summary>
        private void cbAutoScan_CheckedChanged(object sender, EventArgs e)
        {

            if (cbAutoScan.Checked)
            {
                checkBarcodes(cbAutoScan);

                gbStartRf.Visible = false;
            }
        }

        /// <summary>
        /// Passes cbAutoScan, so a manual press reorders by the scans even while auto scan is
        /// unchecked.
        /// </summary>
        private void btnStartRf_Click(object sender, EventArgs e)
        {
            checkBarcodes(cbAutoScan);
        }

        // Historie schreiben 
        private void writeHistorie(string line)
        {
            // Calls itself again on the UI thread and returns, so the text is appended only once.
            // No line break is added, so callers must include one.
            if (InvokeRequired)
            {
                Invoke(new writeHistorieEventHandler(writeHistorie), new object[] { line });
                return;
            }
            lastHistorieLine = line;
            rtHistorie.AppendText(lastHistorieLine);
        }

        /// <summary>
        /// Copies text from the selected row into the preview lines. Column choice 1 fills the name
        /// from column 3 and column 7, and choice 2 joins columns 5 and 6 with a space. With no row
        /// selected, only the panel is shown.
        /// </summary>
        private void getDgvColValue(int colVorschau)
        {
            if (InvokeRequired)
            {
                Invoke(new getDgvColValueEventHandler(getDgvColValue), new object[] { colVorschau });
                return;
            }

            panelVorschau.Visible = true;
            if (dgvTeilnehmer.SelectedRows.Count > 0)
            {
                if (colVorschau == 1)
                {
                    lcdLine3_1 = dgvTeilnehmer.SelectedRows[0].Cells[3].Value.ToString();
                    lcdLine3_3 = dgvTeilnehmer.SelectedRows[0].Cells[7].Value.ToString();
                }
                else if (colVorschau == 2)
                {
                    lcdLine3_2 = dgvTeilnehmer.SelectedRows[0].Cells[5].Value.ToString() + " " +
                                       dgvTeilnehmer.SelectedRows[0].Cells[6].Value.ToString();
                }
                // Set only when a row was read, so display code resends the preview only when its
                // text may have changed.
                txtChanged = true;
            }

        }

        /// <summary>
        /// Besides setting the button text, it fills the four waiting-participant labels from
        /// column 3 of the next four rows, using "---" past the end. With 10 rows and current row
        /// 7, rows 8 and 9 are shown and the last two labels read "---".
        /// </summary>
        private void setBtnRunningText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new setBtnRunningTextEventHandler(setBtnRunningText), new object[] { text });
                return;
            }
            btnRunning.Text = text;
            int currRow = dgvTeilnehmer.CurrentCell.RowIndex;
            int actRow = currRow + 1;
            if (actRow < dgvTeilnehmer.Rows.Count)
            {
                lNextTeilnehmer.Text = dgvTeilnehmer.Rows[actRow].Cells[3].Value.ToString();
            }
            else
            {
                lNextTeilnehmer.Text = "---";
            }
            int readyRow = currRow + 2;
            if (readyRow < dgvTeilnehmer.Rows.Count)
            {
                lReadyTeilnehmer1.Text = dgvTeilnehmer.Rows[readyRow].Cells[3].Value.ToString();
            }
            else
            {
                lReadyTeilnehmer1.Text = "---";
            }
            int readyRow1 = currRow + 3;
            if (readyRow1 < dgvTeilnehmer.Rows.Count)
            {
                lReadyTeilnehmer2.Text = dgvTeilnehmer.Rows[readyRow1].Cells[3].Value.ToString();
            }
            else
            {
                lReadyTeilnehmer2.Text = "---";
            }
            int readyRow2 = currRow + 4;
            if (readyRow2 < dgvTeilnehmer.Rows.Count)
            {
                lReadyTeilnehmer3.Text = dgvTeilnehmer.Rows[readyRow2].Cells[3].Value.ToString();
            }
            else
            {
                lReadyTeilnehmer3.Text = "---";
            }

        }

        /// <summary>
        /// Invoke waits until the UI thread has run the copy, so objText holds the current text
        /// when the call returns.
        /// </summary>
        private void getDisziplinText()
        {
            if (InvokeRequired)
            {
                Invoke(new getDisziplinEventHandler(getDisziplinText));
                return;
            }
            objText = cbDisziplin.Text;

        }

        /// <summary>
        /// Like the other get helpers, this copies a text box into a field through a blocking
        /// Invoke, so code off the UI thread can read the field afterwards.
        /// </summary>
        private void getLaenge()
        {
            if (InvokeRequired)
            {
                Invoke(new getLaengeEventHandler(getLaenge));
                return;
            }
            laenge = tbLaenge.Text;
        }

        private void getStdZeit()
        {
            if (InvokeRequired)
            {
                Invoke(new getStdZeitEventHandler(getStdZeit));
                return;
            }
            stdZeit = tbStdZeit.Text;
        }

        private void getMaxZeit()
        {
            if (InvokeRequired)
            {
                Invoke(new getMaxZeitEventHandler(getMaxZeit));
                return;
            }
            maxZeit = tbMaxZeit.Text;
        }

        private void getMultiply()
        {
            if (InvokeRequired)
            {
                Invoke(new getMultiplyEventHandler(getMultiply));
                return;
            }
            multiply = tbMultiplikator.Text;
        }

        /// <summary>
        /// Each set helper puts its text into one control on the UI thread, re-entering itself
        /// through Invoke when called from another thread.
        /// </summary>
        private void setLaengeText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new setLaengeTextEventHandler(setLaengeText), new object[] { text });
                return;
            }
            tbLaenge.Text = text;
        }

        private void setStdZeitText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new setStdZeitTextEventHandler(setStdZeitText), new object[] { text });
                return;
            }
            tbStdZeit.Text = text;

        }

        private void setMaxZeitText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new setMaxZeitTextEventHandler(setMaxZeitText), new object[] { text });
                return;
            }
            tbMaxZeit.Text = text;
        }

        private void setMultiplyText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new setMultiplyTextEventHandler(setMultiplyText), new object[] { text });
                return;
            }
            tbMultiplikator.Text = text;
        }
        private void setLMulText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new setLMulTextEventHandler(setLMulText), new object[] { text });
                return;
            }
            lMultiplikator.Text = text;
        }

        /// <summary>
        /// Reads panVis, so callers set that field before calling.
        /// </summary>
        private void setPanelVisibility()
        {
            if (InvokeRequired)
            {
                Invoke(new setPanelVisibilityEventHandler(setPanelVisibility));
                return;
            }
            panelNotConnected.Visible = panVis;
        }
        private void getGruppeText()
        {
            if (InvokeRequired)
            {
                Invoke(new getGruppeEventHandler(getGruppeText));
                return;
            }
            // Writes the same objText field as getDisziplinText, so whichever ran last decides its
            // value.
            objText = cbGruppe.Text;
        }


    }
}
