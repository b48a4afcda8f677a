// Stand-in for System.IO.Ports.SerialPort, compiled into the program in place of the framework's
// port when not building on Windows (see README): Mono's port cannot serve ModemControl and no
// panel is attached here. Only COM1 exists, with the stand-in panel (CentralSimulada) on it.
using System.Collections.Generic;
using System.Text;
using System.Threading;
using SyraLix.Stubs;

namespace System.IO.Ports
{
    public class SerialPort
    {
        // Tempo que a porta e o barramento levam para trazer uma resposta.
        private const int PAUSA_RX = 50;

        private string nomeporta;
        private bool aberta;
        private Queue<byte> recebidos = new Queue<byte>();
        private readonly object eventoLock = new object();

        //A central pendurada nesta porta.
        public CentralSimulada central = new CentralSimulada();

        public SerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            nomeporta = portName;
        }

        public bool DiscardNull { get; set; }
        public bool RtsEnable { get; set; }
        public bool DtrEnable { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public Handshake Handshake { get; set; }

        public event SerialDataReceivedEventHandler DataReceived;

        public static string[] GetPortNames()
        {
            return new string[] { "COM1" };
        }

        public void Open()
        {
            if (nomeporta != "COM1")
                throw new IOException("The port '" + nomeporta + "' does not exist.");
            if (aberta)
                throw new InvalidOperationException("The port is already open.");
            aberta = true;
        }

        public void Close()
        {
            aberta = false;
        }

        public void Write(string text)
        {
            Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
        }

        /// <summary>
        /// What is written goes to the panel; its answer is queued and DataReceived is raised on
        /// another thread after PAUSA_RX, one event at a time.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            if (!aberta)
                throw new InvalidOperationException("The port is closed.");
            byte[] resposta = central.Recebe(buffer, offset, count);
            if (resposta.Length == 0)
                return;
            lock (recebidos)
            {
                foreach (byte b in resposta)
                    recebidos.Enqueue(b);
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(PAUSA_RX);
                lock (eventoLock)
                {
                    if (aberta && DataReceived != null)
                        DataReceived(this, null);
                }
            });
        }

        public int BytesToRead
        {
            get { lock (recebidos) return recebidos.Count; }
        }

        public int ReadByte()
        {
            lock (recebidos) return recebidos.Dequeue();
        }
    }
}
