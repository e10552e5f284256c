/*
 * Acts as the base station at the far end of a socat pseudo-terminal pair, while the program's
 * serialPort1 holds the other end. verbinden starts socat and opens a write stream and a read
 * stream on the station side. It then starts a background reader that collects everything the
 * program sends into gesendet, and only after that opens the port. senden writes one frame line,
 * waits until the port has received it, and runs serialPort1_DataReceived on its own thread while
 * the test thread keeps pumping window messages. The test needs the socat tool on the path, and
 * Dispose stops socat after the base cleanup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /* Die Basisstation am anderen Ende eines socat-Pty-Paars; serialPort1 des Programms oeffnet das eine Ende
       (stubs/ptyioctl.c beantwortet dabei die Modemleitungs-ioctls) */
    public class BasisstationTests : Programm
    {
        private Process socat;
        private FileStream basis;
        private FileStream basisLesen;
        /// <summary>
        /// Text sent by the program. The reader thread appends to it and the test reads it, and
        /// every access locks on this builder.
        /// </summary>
        private StringBuilder gesendet = new StringBuilder();

        private void verbinden()
        {
            string basisPfad = Path.Combine(Ordner, "basis");
            string programmPfad = Path.Combine(Ordner, "programm");
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + basisPfad + " pty,raw,echo=0,link=" + programmPfad) { UseShellExecute = false });
            // Waits up to 50 × 100 ms = 5 s for socat to create both links; if they never appear,
            // opening the streams below fails.
            for (int i = 0; i < 50 && !(File.Exists(basisPfad) && File.Exists(programmPfad)); i++)
            {
                Thread.Sleep(100);
            }
            // getrennte Streams: ein FileStream ist nicht fuer gleichzeitiges Lesen und Schreiben gedacht
            basis = new FileStream(basisPfad, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            // A buffer size of 1 turns off the FileStream's own buffering on the pty.
            basisLesen = new FileStream(basisPfad, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            Thread leser = new Thread(delegate ()
            {
                byte[] puffer = new byte[256];
                int n;
                // Read returns 0 only at end of stream, which ends the loop; as a background
                // thread the reader does not keep the test process alive.
                while ((n = basisLesen.Read(puffer, 0, puffer.Length)) > 0)
                {
                    lock (gesendet)
                    {
                        gesendet.Append(Encoding.ASCII.GetString(puffer, 0, n));
                    }
                }
            });
            leser.IsBackground = true;
            leser.Start();
            SerialPort port = feld<SerialPort>("serialPort1");
            port.PortName = programmPfad;
            port.Open();
        }

        /* Schreibt die Frames als Basisstation und loest DataReceived aus, wie Windows es tut: auf einem Thread des Ports */
        private void senden(string frames)
        {
            // Each frame string is ended with a carriage return.
            byte[] daten = Encoding.ASCII.GetBytes(frames + "\r");
            basis.Write(daten, 0, daten.Length);
            basis.Flush();
            SerialPort port = feld<SerialPort>("serialPort1");
            // Polls up to 100 × 50 ms = 5 s until the port holds at least the bytes just written,
            // so the handler sees the whole frame.
            for (int i = 0; i < 100 && port.BytesToRead < daten.Length; i++)
            {
                Thread.Sleep(50);
            }
            Exception fehler = null;
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    aufruf("serialPort1_DataReceived", port, null);
                }
                catch (Exception ex)
                {
                    fehler = ex;
                }
            });
            thread.Start();
            // Pumping messages instead of joining lets the handler finish even if it waits for
            // work on the UI thread; an exception caught on the handler thread then fails the
            // assertion below.
            while (thread.IsAlive)
            {
                Application.DoEvents();
            }
            Assert.Null(fehler);
        }

        [Fact]
        public void FramesDerBasisstation()
        {
            starten();
            neueListe("Liste", 2, 1);
            wettkampfStarten();
            verbinden();

            // After this frame lsNo is expected to be 1 and the first lsAdr entry to be 1.
            senden("<00 20 99 01000001>");
            Assert.Equal(1, feld<int>("lsNo"));
            Assert.Equal(1, feld<int[]>("lsAdr")[0]);

            senden("<00 20 10 00000845>");
            senden("<01 20 11 00000700>");
            // timer2_Tick is called directly so that the battery display takes up the two frames
            // just sent.
            aufruf("timer2_Tick", null, EventArgs.Empty);
            Assert.True(feld<Panel>("pAkkuBasis").Visible);
            Assert.Equal(845, feld<ProgressBar>("akkuBasis").Value);
            Assert.Equal(700, feld<ProgressBar>("akkuLS1").Value);
            Assert.True(feld<bool[]>("lsLow")[0]);

            klick("Start freigeben");
            senden("<01 20 04 00000000>");
            // The run state follows the frames: running becomes 1 and the button offers a manual
            // stop, then running becomes 0 and the first row shows the time 32.15 in cell 16.
            Assert.Equal(1, feld<int>("running"));
            Assert.Equal("Manuell stoppen", feld<Button>("btnRunning").Text);
            senden("<01 20 06 00003215>");
            Assert.Equal(0, feld<int>("running"));
            Assert.Equal("32.15", feld<DataGridView>("dgvTeilnehmer").Rows[0].Cells[16].Value.ToString());

            senden("<01 20 03 00000000>");
            Assert.Equal("Manuell starten", feld<Button>("btnRunning").Text);

            senden("<00 20 07 00000000>");
            Assert.Equal("Start freigeben", feld<Button>("btnRunning").Text);
            Assert.Equal("TimeTracker " + typeof(TT_Display.Form1).Assembly.GetName().Version, feld<string>("lcdLine0"));

            // Start und Stopp von Hand: die Basis bekommt Start und den Stopp-Piepton
            klick("Start freigeben");
            klick("Manuell starten");
            klick("Manuell stoppen");
            // The reader thread receives the program's frames some time after the clicks, so the
            // test waits up to 5 s for the stop frame before checking both frames under the lock.
            for (int i = 0; i < 100 && !gesendetEnthaelt("<20 00 05 00000001>\r"); i++)
            {
                Thread.Sleep(50);
            }
            lock (gesendet)
            {
                Assert.Contains("<20 00 04 00000001>\r", gesendet.ToString());
                Assert.Contains("<20 00 05 00000001>\r", gesendet.ToString());
            }
        }

        private bool gesendetEnthaelt(string frame)
        {
            lock (gesendet)
            {
                return gesendet.ToString().Contains(frame);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // socat is killed and awaited only if verbinden started it.
            if (socat != null)
            {
                socat.Kill();
                socat.WaitForExit();
            }
        }
    }
}
