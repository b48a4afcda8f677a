/*
 * Drives a serial modem through a worker thread that the constructor starts. The thread runs a
 * state machine in maqstate: it idles until Connect, opens the port, sends each configured command
 * string and waits for its expected reply, then runs a framed packet protocol. In that protocol it
 * logs in with the password and requests data, then forwards each received payload to the
 * RetExecute callbacks and sends the blocks queued by Execute. ReceiverHandle runs on the port's
 * DataReceived event and is also called by the worker; it collects raw bytes, matches command
 * replies in phase 2, and in phase 3 removes the byte stuffing, checks each frame and wakes the
 * worker through rec_wait. The worker and the receive handler share the protocol fields (state,
 * modem_timer, PacoteID, buf_rx and the counters), and the worker calls viewer and func_retorno
 * directly. preencheXMLfile builds the command, reply and timeout arrays and the port settings
 * that the constructor takes.
 */
using System;
using System.IO.Ports;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Xml;
using SyraLix.Properties;


namespace SyraLix.Comunicacao
{
    /// <summary>
    /// Connect, Disconnect, Execute, IsConnected, getResources and Kill form the command interface.
    /// Everything else either runs on the worker thread or is called from the serial receive event.
    /// </summary>
    class ModemControl : Comunicador
    {
        /// <summary>
        /// Multicast delegate built up by setRetExecute. In phase 3 it receives each incoming
        /// payload, repacked as a block with a six-byte header.
        /// </summary>
        private RetExecute     func_retorno;
        /// <summary>
        /// When set, it receives copies of every transmitted frame (tagged "Tx - ") and of every
        /// raw chunk received in phase 3.
        /// </summary>
        private DebugFunc      func_debug = null;
        /// <summary>
        /// Status callback, called as (progress 0..100, message, flag). The flag is true on most
        /// error reports. It is invoked without a null check, so a viewer must be registered before
        /// Connect.
        /// </summary>
        private CurrentStatus  viewer;
        private Thread         running;
        public  SerialPort     serial;
        /// <summary>
        /// Auto-reset event that wakes the worker while it idles in maqstate 0. Connect, Stop and
        /// ThreadStop set it.
        /// </summary>
        private EventWaitHandle evento;
        /// <summary>
        /// Auto-reset event the worker waits on in phases 2 and 3. It is set by ReceiverHandle when
        /// a reply or a valid packet arrives, by Execute to wake an idle worker, and by Stop.
        /// </summary>
        private EventWaitHandle rec_wait;
        /// <summary>
        /// Queue of byte[] blocks added by Execute. Each block starts with a two-byte big-endian
        /// total length, and its service records begin at offset 6.
        /// </summary>
        private ArrayList       servicos;
        /// <summary>
        /// comando, resposta and timeout are parallel arrays indexed by index. For each step they
        /// hold the string to send, the text expected back and the wait in milliseconds.
        /// </summary>
        private string[]        comando;
        private string[]        resposta;
        private int[]           timeout;
        /// <summary>
        /// Outer phase: 0 idle, 1 open the port, 2 send the command sequence, 3 packet protocol.
        /// </summary>
        private int             maqstate;
        private int             index;
        /// <summary>
        /// Raw receive buffer of 256 bytes, filled by ReceiverHandle. rx_pos counts the bytes held;
        /// in phase 2 the bytes after a matched reply stay for the next match.
        /// </summary>
        private byte[]          buffer;
        private int             rx_pos;
        /// <summary>
        /// Staging area for outgoing payloads. Retransmissions resend its first qtosenviou bytes,
        /// so it must not be overwritten while a frame is awaiting its reply.
        /// </summary>
        private byte[]          buf_tx;
        /// <summary>
        /// Protocol sub-state inside maqstate 3: 0 waits for the login prompt, 1 waits for the
        /// password answer, 2 waits for the first data, 3 online.
        /// </summary>
        private int             state;
        /// <summary>
        /// Id expected on the next received packet. It is also written into every transmitted frame
        /// and advances modulo 256 only when a packet is accepted.
        /// </summary>
        private int             PacoteID;
        /// <summary>
        /// Payload length of the last frame sent, kept for retransmission. A value of 0 means
        /// nothing is pending.
        /// </summary>
        private int             qtosenviou;
        private bool            ok;
        private bool            onLine;
        /// <summary>
        /// True when the worker woke to flush the service queue rather than because a packet
        /// arrived, so no received data is forwarded on that pass.
        /// </summary>
        private bool            acordadoPorExecute;
        /// <summary>
        /// True when the protocol is online and nothing is pending. Execute wakes the worker only
        /// while this is set.
        /// </summary>
        private bool            ocioso;
        /// <summary>
        /// Version byte of the last accepted packet. It is echoed in sent frames; 0x20 and above
        /// enables batched sends and larger buffers in getResources.
        /// </summary>
        private int             protver;
        private bool            ja_recebeu_cabecario;
        /// <summary>
        /// Set after a 0x7D byte, so the next byte is XORed with 0x20 before it is stored.
        /// </summary>
        private bool            converta_hdlc;
        /// <summary>
        /// Running sum of the unstuffed bytes of the current frame, including its two checksum
        /// bytes.
        /// </summary>
        private int             checksum;
        private int             pos;
        /// <summary>
        /// Unstuffed frame contents: [0] version, [1] packet id, then service records, then two
        /// checksum bytes.
        /// </summary>
        private byte[]          buf_rx;
        private byte[]          senha;

        /// <summary>
        /// Countdown in worker ticks of MODEM.TICK_SLEEP ms, decremented only when a phase-3 wait
        /// times out. Zero means inactive; reaching zero triggers a timeout report or a
        /// retransmission.
        /// </summary>
        private int             modem_timer;
        /// <summary>
        /// Counts timed-out ticks with no reply pending once state is 2 or more. It is cleared on
        /// every accepted packet, and at 25 it triggers a status request.
        /// </summary>
        private int             silent_timer;
        /// <summary>
        /// Number of characters of "\r\nNO CARRIER\r\n" matched so far across received bytes.
        /// </summary>
        private int             desconect_pos;
        /// <summary>
        /// Length of the accepted packet, covering version, id and records but not the checksum.
        /// The worker reads it and resets it to 0 after processing.
        /// </summary>
        private int             TamanhoRxTotal;
        private bool            ModemLento = false;



        //Thread de chamada das funçoes
        public ModemControl(string nomeporta, string[] comando, string[] resposta, int[] timeout,
                            int baudrate)
        {
            // Sets up buffers, the port and the events, then starts the worker. The worker sits in
            // maqstate 0 until Connect. It is a foreground thread by default, so it keeps running
            // until ThreadStop or Kill.
            modem_timer = 0;
            silent_timer = 0;
            desconect_pos = 0;

            this.comando = comando;
            this.resposta = resposta;
            this.timeout = timeout;
            maqstate = 0;        // Dormindo
            buffer = new byte[256];
            rx_pos = 0;
            onLine = false;
            acordadoPorExecute=false;
            ocioso = false;
            servicos = new ArrayList();
            buf_tx = new byte[4096];
            buf_rx = new byte[4096];

            // 8 data bits, no parity, one stop bit, at the baud rate read by preencheXMLfile.
            serial = new SerialPort(nomeporta, baudrate, Parity.None, 8, StopBits.One);

            serial.DiscardNull     = false;
            serial.RtsEnable       = true;
            serial.DtrEnable       = true;
            // ReadByte gives up after 250 ms. ReceiverHandle only reads while BytesToRead is
            // nonzero.
            serial.ReadTimeout     = 250;
            serial.WriteTimeout    = 10000;
            serial.Handshake       = Handshake.RequestToSend;

            // DataReceived is raised on a secondary thread. ReceiverHandle is Synchronized, so it
            // cannot overlap the worker's direct call in phase 3.
            serial.DataReceived += new SerialDataReceivedEventHandler(ReceiverHandle);
            evento      = new EventWaitHandle(false, EventResetMode.AutoReset);
            rec_wait    = new EventWaitHandle(false, EventResetMode.AutoReset);
            running     = new Thread(new ThreadStart(ExecuteThread));
            running.Start();
        }

        // Método destrutor
        ~ModemControl()
        {
        }





        //Metodo de desconexão do modem
        private bool Stop()
        {
            // Returns the machine to idle and closes the port. It does not touch PacoteID or the
            // service queue. Setting both events wakes a worker blocked in either wait, and the
            // worker then sees maqstate 0. Disconnect, four failed command attempts and NO CARRIER
            // all end here.
            onLine = false;
            serial.Close();
            maqstate = 0;
            state = 0;
            index = 0;
            rx_pos = 0;
            evento.Set();
            rec_wait.Set();

            return true;
        }




        // Informa os dados de conexão
        public void setConnectionInfo(byte[] senha)
        {
            // Sent as the login payload in state 0. Its length is written into a single byte and
            // it is copied into buf_tx from offset 2, so it must fit both. When null, a fixed
            // two-byte payload is sent instead.
            this.senha = senha;
        }





        /// <summary>
        /// Reads two XML files into the out parameters. config_file gives the modem name, port,
        /// dial type, volume, phone number and speaker mode. modems_file gives the command list for
        /// the modem element whose nome matches. If nothing matches, the outputs stay as one empty
        /// command with timeout 0, baud 1200 and port COM1; getResources treats fewer than two
        /// commands as a native modem.
        /// </summary>
        public static void preencheXMLfile(string modems_file, string config_file,
                                           ref string[] comando, ref string[] resposta,
                                           ref int[] timeout, ref int baudrate, ref string portaser, string num_tel)
        {
            string modemselecionado = Strings.Modem_Generico;
            string modoautofalante  = "1";
            string tipodiscagem     = "P";
            string volume           = "3";

            comando     = new string[1];
            resposta    = new string[1];
            timeout     = new int[1];
            comando[0]  = "";
            resposta[0] = "";
            timeout[0]  = 0;

            portaser = "COM1";


            // arquivo de configuração
            XmlDocument config = new XmlDocument();
            // A null resolver stops Load from fetching external DTDs or entities.
            config.XmlResolver = null;
            config.Load(config_file);

            // Only the first modem element of the config file is read. Each recognised child takes
            // the text of its own first child node; unknown children are ignored.
            XmlNodeList  configLista = config.GetElementsByTagName("modem");
            // Percorre nodos do modem (um arquivo xml sempre tera um nodo modem)
            for (int i = 0; i < configLista[0].ChildNodes.Count; i++)
            {
                if (configLista[0].ChildNodes[i].Name == "nome")
                    modemselecionado = configLista[0].ChildNodes[i].ChildNodes[0].Value;
                else if (configLista[0].ChildNodes[i].Name == "porta")
                    portaser = configLista[0].ChildNodes[i].ChildNodes[0].Value;
                else if (configLista[0].ChildNodes[i].Name == "tipo_discagem")
                    tipodiscagem = configLista[0].ChildNodes[i].ChildNodes[0].Value;
                else if (configLista[0].ChildNodes[i].Name == "volume")
                    volume = configLista[0].ChildNodes[i].ChildNodes[0].Value;
                else if (configLista[0].ChildNodes[i].Name == "telefone")
                    num_tel = configLista[0].ChildNodes[i].ChildNodes[0].Value;
                else if (configLista[0].ChildNodes[i].Name == "modo_autofalante")
                    modoautofalante = configLista[0].ChildNodes[i].ChildNodes[0].Value;
            }

            // Preenche tambem comando,resposta,timeout e baudrate
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(modems_file);
                // In the first catalog loop, this config file's load failure is not inside the
                // try, so it reaches the caller; only failures from here on are caught below.
                XmlNodeList lista = doc.GetElementsByTagName("modem");

                bool reseta = false;
                int cntpacotes = 0;
                baudrate = 1200;
                // Scans the modem elements in order and stops after the first one whose nome
                // matches the selected modem.
                foreach (XmlNode nodo in lista)
                {
                    foreach (XmlNode node in nodo.ChildNodes)
                    {
                        if (node.Name == "nome")
                        {
                            if (node.ChildNodes[0].Value == modemselecionado)
                            {
                                reseta = true;
                                // The arrays hold two fewer slots than the element's child count.
                                // For example, nome, baudrate and four string children give arrays
                                // of 4.
                                comando = new string[nodo.ChildNodes.Count - 2];  // a contagem do for não captura modelo nativo
                                resposta = new string[nodo.ChildNodes.Count - 2];
                                timeout = new int[nodo.ChildNodes.Count - 2];
                                cntpacotes = 0;
                            }
                        }
                        // Only children that come after the matching nome are read, so nome has to
                        // precede the string entries.
                        if (reseta)
                        {
                            if (node.Name == "string")
                            {
                                // Each string node holds three children: the command, the expected
                                // reply and the timeout in milliseconds, which phase 2 passes to
                                // WaitOne.
                                comando[cntpacotes] = node.ChildNodes[0].ChildNodes[0].Value;
                                resposta[cntpacotes] = node.ChildNodes[1].ChildNodes[0].Value;
                                timeout[cntpacotes] = int.Parse(node.ChildNodes[2].ChildNodes[0].Value);
                                // Placeholders are filled only in the command text, never in the
                                // expected reply.
                                comando[cntpacotes] = comando[cntpacotes].Replace("(discagem)", tipodiscagem);
                                comando[cntpacotes] = comando[cntpacotes].Replace("(telefone)", num_tel);
                                comando[cntpacotes] = comando[cntpacotes].Replace("(volume)", volume);
                                comando[cntpacotes] = comando[cntpacotes].Replace("(modo_autofalante)", modoautofalante);
                                cntpacotes++;
                            }

                            if (node.Name == "baudrate")
                                baudrate = int.Parse(node.ChildNodes[0].Value);
                        }
                    }
                    if (reseta) break;
                }
            }
            catch (Exception e)
            { 
                // Catalog errors are shown and swallowed. The outputs keep whatever was assigned
                // before the failure.
                MessageBox.Show(e.Message,Strings.Atencao, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }





        /*
         * Método de gerenciamento de comunicação
         * 
         * - State 0 = Enviando comandos na porta serial (acessa vetor de comandos)
         * - State 1 = Verificando resposta (acessa vetor de respostas)
         * - State 2 = Espera ociosa de comando
        */

        private bool stopping;
        /// <summary>
        /// stopLock guards stopped and the setting of stopping. Once stopping is set, the worker
        /// loop ends, and enviaParilPack and ReceiverHandle return at once.
        /// </summary>
        private readonly object stopLock = new object();
        private bool stopped = false;


        /// <summary>
        /// Becomes true only after ExecuteThread's finally block has run. Kill waits on it.
        /// </summary>
        public bool Stopped
        {
            get
            {
                bool retVal;

                lock (stopLock)
                {
                    retVal = stopped;
                }

                return retVal;
            }
        }


        /// <summary>
        /// Requests the worker to end and wakes it from the idle wait. A worker waiting on rec_wait
        /// notices only when that wait returns, after at most timeout[index] ms in phase 2 or one
        /// tick in phase 3.
        /// </summary>
        public void ThreadStop()
        {
            lock (stopLock)
            {
                stopping = true;
                evento.Set();        // forçar evento
            }
        }



        private void SetStopped()
        {
            lock (stopLock)
            {
                stopped = true;
            }
        }

        
        
        
        
        
        
        /// <summary>
        /// Worker loop that runs until stopping is set. Each pass handles one step of the current
        /// maqstate. An exception ends the loop for good after being shown, and the finally block
        /// then marks the thread stopped.
        /// </summary>
        protected void ExecuteThread()
        {
            index=0;
            // Counts password retransmissions in state 1. It is cleared when a new login prompt is
            // answered.
            int retransmita=0;
            // Counts consecutive timed-out waits for the current command string.
            int Retransmissoes=0;

            try
            {
                try
                {
                    while (stopping == false)
                    {

                        switch (maqstate)
                        {
                            // Aguarda um comando para iniciar a discagem
                            case 0:
                                // The one-second timeout makes the loop recheck stopping even when
                                // no event arrives.
                                evento.WaitOne(1000);
                                break;
                            // abre a porta serial
                            case 1:
                                try
                                {
                                    // rec_wait is cleared before opening so a signal left from an
                                    // earlier session does not pass for the first command's reply.
                                    rec_wait.Reset();
                                    serial.Open();
                                    evento.Reset();
                                    maqstate += 1;
                                }
                                catch (Exception e)
                                {
                                    // On failure it reports, goes back to idle and skips the rest
                                    // of this pass.
                                    viewer(0, Strings.Erro_ao_abrir_a_porta_serialDP + " " + e.Message, true);
                                    maqstate = 0;
                                    continue;
                                }
                                break;
                            // Envia comandos de configuração e discagem do modem
                            case 2:
                                if (index < comando.Length)
                                {
                                    // Progress is the share of commands already done. For example,
                                    // index 2 of 5 commands shows 40.
                                    viewer(index * 100 / comando.Length, Strings.ComandoDP + " " + comando[index], false);
                                    try
                                    {
                                        serial.Write(comando[index]);       // gera um evento na recepção
                                    }
                                    catch
                                    {
                                        // Disconnect sets maqstate to 0 and signals rec_wait. The
                                        // wait below then returns at once, and the maqstate check
                                        // keeps index from advancing.
                                        Disconnect();
                                        viewer(0, Strings.Comunicacao_com_Porta_serial_nao_encontradaPT, false);
                                    }

                                    // Waits for ReceiverHandle to find resposta[index] in the
                                    // received text.
                                    if (rec_wait.WaitOne(timeout[index], true)==true)
                                    {
                                          // Stop also signals rec_wait, so the step counts only if
                                          // phase 2 is still active.
                                          if(maqstate==2){
                                             index++;
                                             Retransmissoes=0;
                                             Thread.Sleep(200);      // pequeno time sem este delay a comunicação não funciona
                                          }
                                    }
                                    else
                                    {
                                        // On a timeout the same command is written again on the
                                        // next pass, so each command is tried at most four times.
                                        // After the fourth timeout the port is closed and index
                                        // returns to 0 through Stop.
                                        Retransmissoes++;
                                        if (Retransmissoes == 4)
                                        {
                                            maqstate = 0;
                                            viewer(0, Strings.Erro_na_execucao_do_comandoDP + " " + comando[index], false);
                                            Retransmissoes = 0;
                                            Disconnect();      // fecha a porta e volta ao primeiro comando
                                        }
                                    }
                                }
                                else
                                {
                                    // Every command has been answered, so it moves to the packet
                                    // protocol. The 150-tick timer lets the remote side take that
                                    // many idle ticks to send its login prompt before "no
                                    // response" is reported. PacoteID 0 means the first packet
                                    // must carry id 0.
                                    maqstate += 1;
                                    viewer(100, Strings.ConectadoPT, false);
                                    onLine = false;
                                    modem_timer = 150;

                                    state = 0;
                                    PacoteID = 0;
                                    rec_wait.Reset();
                                }
                                break;

                            // Autentica senha e envia pacotes
                            case 3:
                                // Bytes that arrived after the last command reply are still in
                                // buffer, and no new DataReceived event may come for them. The
                                // handler is therefore run directly.
                                if (state == 0 && rx_pos != 0)
                                {
                                    ReceiverHandle(this, null);
                                }

                                acordadoPorExecute = false;
                                // When online, with services queued and no reply pending, it skips
                                // the wait and flushes at once. acordadoPorExecute marks this pass
                                // as carrying no new packet.
                                if (servicos.Count != 0 && state == 3 && modem_timer == 0)
                                {
                                    ok = true;
                                    acordadoPorExecute = true;
                                }
                                else
                                    ok = rec_wait.WaitOne((int)MODEM.TICK_SLEEP, true);

                                // Stop may have ended the session during the wait.
                                if (maqstate != 3)
                                    continue;

                                // Before login completes, a packet must carry exactly one record
                                // whose service code equals state. A record is length byte, code
                                // and data, so the packet is buf_rx[2] + 4 bytes including version
                                // and id. A packet that fails this is handled as a timed-out tick.
                                if (state < 2 && ok)
                                {
                                    if (state != buf_rx[3])
                                    {
                                        viewer(0, Strings.Nao_esta_logado_e_recebi_SERVICO_diferente_de_0_ou_1, false);
                                        ok = false;
                                    }
                                    if (TamanhoRxTotal != buf_rx[2] + 4)
                                    {
                                        viewer(0, Strings.Nao_esta_logado_e_recebi_mais_de_um_SERVICO_no_mesmo_pacote, false);
                                        ok = false;
                                    }
                                }
                                if (ok == true)
                                {
                                    silent_timer = 0;
                                    // Checks the version nibble again before walking the records.
                                    // After a wake by Execute, TamanhoRxTotal is already 0, so the
                                    // walk below does nothing.
                                    if ((buf_rx[0] & 0xF0) <= 0x20)
                                    {
                                        // i is the offset of the current record inside the
                                        // payload, which starts at buf_rx[2]. The bound excludes
                                        // the version and id bytes counted in TamanhoRxTotal.
                                        int i = 0;
                                        while (i < TamanhoRxTotal - 2)
                                        {
                                            if (state == 0)        // Aguardando resposta p/ login
                                            {
                                                // Service code 0 is the login prompt. The reply is
                                                // record [length][1][password bytes], sent as a
                                                // frame payload of length + 2.
                                                if (buf_rx[3 + i] == 0)
                                                {
                                                    viewer(33, Strings.Autenticando_no_equipamento_remotoPT, false);
                                                    retransmita = 0;
                                                    buf_tx[1] = 1;
                                                    if (senha != null)
                                                    {
                                                        buf_tx[0] = (byte)(senha.Length);
                                                        senha.CopyTo(buf_tx, 2);
                                                        enviaParilPack(buf_tx, senha.Length + 2);
                                                    }
                                                    else
                                                    {
                                                        buf_tx[0] = 2;
                                                        buf_tx[2] = 6 * 9;
                                                        buf_tx[3] = 6 * 9;
                                                        enviaParilPack(buf_tx, 4);
                                                    }
                                                    // Gives the password answer 25 idle ticks before
                                                    // state 1 retransmits.
                                                    modem_timer = 25;
                                                    state++;
                                                }
                                                else
                                                    viewer(buf_rx[4 + i], Strings.ErroVG_aguardava_loginPT, true);
                                            }
                                            else if (state == 1) // Aguardando resposta de senha OK
                                            {
                                                // The password is accepted when the record has code
                                                // 1 and either its length byte is 31, or its length
                                                // is 1 with a data byte of 0. It then sends record
                                                // [1][2][1], which is service 2 with one data byte.
                                                if ( ( buf_rx[3 + i] == 1 ) && ( ( buf_rx[2 + i] == 31 ) || ( buf_rx[2 + i] == 1 && buf_rx[2 + i + 2] == 0 ) ) )
                                                {
                                                    viewer(66, Strings.Senha_corretaVG_Requisitando_informacoes_da_central3P, false);
                                                    buf_tx[0] = 1; buf_tx[1] = 2; buf_tx[2] = 1;
                                                    enviaParilPack(buf_tx, 3);
                                                    modem_timer = 25;
                                                    state++;
                                                }
                                                else
                                                {
                                                    viewer(100, Strings.Erro_na_resposta_da_autenticacao, true);
                                                    // A rejected answer returns to waiting for a fresh
                                                    // login prompt.
                                                    state = 0;
                                                }
                                            }
                                            else  // Aguardando dados de requisiçao do ID da central
                                            {
                                                 // The first packet in state 2 marks the session
                                                 // online. From then on state stays 3, and every
                                                 // received packet goes to the client.
                                                 if (state == 2)
                                                 {
                                                    state++;
                                                    onLine = true;
                                                    viewer(100, Strings.Online_com_o_equipamento_remotoPT, false);
                                                 }
                                                 state = 3;
                                                 ocioso = false;
                                                 
                                                 
                                                 if (acordadoPorExecute == false)
                                                 {
                                                       // Repacks the records from i onward as a client
                                                       // block. The two-byte big-endian total length is
                                                       // followed by three zero bytes, the untouched byte
                                                       // 5, and the records from offset 6. For example,
                                                       // TamanhoRxTotal 10 with i 0 gives 8 record bytes in
                                                       // a 14-byte block headed 0x00 0x0E.
                                                       int tam_buf_local = TamanhoRxTotal - i - 2;
                                                       byte[] buf_local = new byte[tam_buf_local + 3 + 3];
                                                       buf_local[0] = (byte)(buf_local.Length >> 8);
                                                       buf_local[1] = (byte)(buf_local.Length & 0xFF);
                                                       buf_local[2] = 0;           //primeiro pacote a fazer a transmissao = 0
                                                       buf_local[3] = 0;           //primeiro pacote a fazer a transmissao = 0
                                                       buf_local[4] = 0;           // 00=sem informação complementar
                                                       // Copia a parte do pacote util para o cliente
                                                       for (int j = 0; j < tam_buf_local; j++)
                                                       {
                                                           if (2 + i + j >= buf_rx.Length)
                                                               break;
                                                           buf_local[6 + j] = buf_rx[2 + i + j];
                                                       }
                                                       // deixa i pronto se vier mais de uma informação
                                                       i = TamanhoRxTotal - 2;
                                                       func_retorno(buf_local);  // passa pro cliente o pacote recebido
                                                 }
                                            }

                                            // Soma o offset do iondice dos servicos - acrescenta dois bytes do id se for > 10
                                            if (buf_rx[2 + i + 1] > 10)
                                            { 
                                                i += buf_rx[2 + i] + buf_rx[2 + i + 2] * 256 + 3;
                                            }
                                            else
                                            {
                                                i += buf_rx[2 + i] + 2;
                                            }
                                        }  //fim do while que le os pactoes em sequencia

                                        // Clearing the length stops a later wake by Execute from
                                        // walking this packet's records again.
                                        TamanhoRxTotal = 0;

                                        if (onLine == true && servicos.Count != 0)
                                        {
                                            int pos_s = 0;
                                            int tam_s = 0;
                                            int p_tx = 0;
                                            // Holds the queue lock while blocks are copied and
                                            // removed, so Execute cannot add a block partway
                                            // through.
                                            lock (servicos.SyncRoot)
                                            {
                                                try
                                                {
                                                    // Copies the records of each block, from offset 6 up
                                                    // to its stated length, into buf_tx one after
                                                    // another. From version 0x20 on it keeps taking
                                                    // whole blocks while the next one still fits in
                                                    // buf_tx; older versions send one block per frame.
                                                    do
                                                    {
                                                        byte[] buf_local = (byte[])servicos[0];
                                                        // For example, a block [0x00][0x0A][4 header
                                                        // bytes][2][4][x][y] has length 10. Its single
                                                        // record takes 4 bytes, pos_s reaches 4, and 6 + 4 <
                                                        // 10 ends the loop.
                                                        tam_s = (buf_local[0] << 8) + buf_local[1];
                                                        // pega proximos servicos se couber no buffer de transmissão
                                                        while (6 + pos_s < tam_s)
                                                        {
                                                            int tamanho;
                                                            if (buf_local[6 + pos_s + 1] > 10)
                                                            {
                                                                tamanho = buf_local[6 + pos_s] + buf_local[6 + pos_s + 2] * 256;
                                                                for (int k = 0; k < tamanho + 3; k++)
                                                                    buf_tx[p_tx + pos_s + k] = buf_local[6 + pos_s + k];
                                                            }
                                                            else
                                                            {
                                                                tamanho = buf_local[6 + pos_s];
                                                                for (int k = 0; k < tamanho + 2; k++)
                                                                    buf_tx[p_tx + pos_s + k] = buf_local[6 + pos_s + k];
                                                            }

                                                            if (buf_local[6 + pos_s + 1] > 10)
                                                                pos_s += buf_local[6 + pos_s] + buf_local[6 + pos_s + 2] * 256 + 3; // avança para o próximo
                                                            else
                                                                pos_s += buf_local[6 + pos_s] + 2; // avança para o próximo

                                                        }

                                                        servicos.RemoveAt(0);   // apaga o que foi transmitido
                                                        p_tx += pos_s;
                                                        pos_s = 0;
                                                        if (servicos.Count != 0)
                                                        {
                                                            buf_local = (byte[])servicos[0];
                                                            tam_s = (buf_local[0] << 8) + buf_local[1];
                                                        }
                                                    } while (protver >= 0x20 && servicos.Count != 0 && p_tx + tam_s < buf_tx.Length); // faz processamento em bloco

                                                    enviaParilPack(buf_tx, p_tx);
                                                    // The reply wait is (bytes * 34 + 5000) ms turned
                                                    // into ticks and capped at 100. For example, 100
                                                    // bytes give 8400 ms divided by TICK_SLEEP.
                                                    modem_timer = (p_tx * 34 + 5000) / (int)MODEM.TICK_SLEEP;
                                                    if (modem_timer > 100)
                                                        modem_timer = 100;
                                                }
                                                catch (Exception falha)
                                                {
                                                    // A failed send drops the head block so the same
                                                    // block is not retried forever, and the protocol
                                                    // goes back to idle.
                                                    viewer(0, Strings.ErroVG_falha_ao_enviar_comandoDP + " " + falha.Message, true);
                                                    ocioso = true;
                                                    if (servicos.Count != 0)
                                                        servicos.RemoveAt(0);
                                                }
                                                // Leaves the outer switch, so the idle marking below
                                                // is skipped. qtosenviou keeps the frame length
                                                // until the reply arrives.
                                                break;
                                            }
                                        }  

                                        // Reached only when nothing was sent. Clearing qtosenviou
                                        // stops timeouts from retransmitting, and ocioso lets
                                        // Execute wake the worker.
                                        if (state == 3)
                                        {
                                            qtosenviou = 0;
                                            ocioso = true;
                                        }

                                    }
                                }
                                else    ////  -------------------- Timeout de resposta na comunicação e retransmissões
                                {
                                    // Timed-out tick. While a reply is pending the timer counts
                                    // down, and at zero the action depends on state.
                                    if (modem_timer != 0) //timer 0 = inativo
                                    {
                                        modem_timer--;
                                        if (modem_timer == 0)
                                        {

                                            switch (state)
                                            {
                                                case 0:
                                                    // Reported once: the timer is now 0, so the
                                                    // countdown does not run again until a packet
                                                    // restarts it.
                                                    viewer(0, Strings.ErroVG_sem_resposta_do_equipamento_remotoPT, true);
                                                    continue;
                                                case 1:
                                                    // Resends the password frame still held in buf_tx
                                                    // three times. The fourth expiry reports a wrong
                                                    // password and stops retransmitting.
                                                    retransmita++;
                                                    if (retransmita > 3)
                                                    {
                                                        viewer(0, Strings.ErroVG_senha_incorretaPT, true);
                                                        continue;
                                                    }
                                                    viewer(0, Strings.RetransmitindoPT_Senha_erradaIN, false);
                                                    enviaParilPack(buf_tx, qtosenviou);
                                                    modem_timer = (qtosenviou * 34 + 5000) / (int)MODEM.TICK_SLEEP;
                                                    if (modem_timer > 100)
                                                        modem_timer = 100;
                                                    continue;

                                                default:
                                                    // Resends the last frame only if one is pending.
                                                    // qtosenviou is 0 after an idle pass.
                                                    if (qtosenviou == 0)
                                                        continue;
                                                    ocioso = false;
                                                    viewer(0, Strings.Retransmitindo3P, false);
                                                    enviaParilPack(buf_tx, qtosenviou);
                                                    modem_timer = (qtosenviou * 34 + 5000) / (int)MODEM.TICK_SLEEP;
                                                    if (modem_timer > 100)
                                                        modem_timer = 100;
                                                    continue;
                                            }
                                        }
                                        // Leaves the outer switch while the timer is running, so
                                        // the silence counter only advances once no reply is
                                        // pending.
                                        break;
                                    }

                                    // After 25 quiet ticks online it sends a status request.
                                    // silent_timer is cleared only by an accepted packet, so the
                                    // request stays pending and the default branch above resends
                                    // it each time modem_timer runs out.
                                    if (state >= 2)
                                    {
                                        silent_timer++;
                                        if (silent_timer >= 25)
                                        {
                                            ocioso = false;
                                            if (protver == 0x10)
                                            {
                                                viewer(0, Strings.Requisitando_Status, false);
                                                buf_tx[0] = 1; buf_tx[1] = 3; buf_tx[2] = 0;
                                                enviaParilPack(buf_tx, 3);
                                            }
                                            else
                                            {
                                                viewer(0, Strings.Requisitando_Calendario, false);
                                                // The code '5' is above 10, so the record carries a
                                                // high length byte. These four bytes make a record
                                                // of length 1, high byte 0 and one data byte 0.
                                                buf_tx[0] = 1; buf_tx[1] = (byte)'5'; buf_tx[2] = 0; buf_tx[3] = 0;
                                                enviaParilPack(buf_tx, 4);   // Requisição Completa
                                            }
                                            modem_timer = 25;
                                            if (modem_timer > 100)
                                                modem_timer = 100;
                                        }
                                    }
                                }
                                break; // switch estado 3
                        }
                    } // for infinito
                }
                catch (Exception x)
                {
                    // Any exception ends the loop. The thread does not restart, and finally sets
                    // Stopped.
                    MessageBox.Show(x.Message);
                }
            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.Message);
            }


            finally
            {
                SetStopped();
            }

        }




        // funçao que gera os pacotes pariu para transmissao
        // pode ser chamada a qualquer momento
        // Pacote a transmitir 7Dh 7Eh
        //  PROTOVER     1 byte    ( maquina em estado 3)
        //  PACOTEID     1 byte    ( maquina em estado 3)
        //  LENGTH       n bytes
        //  CRC          2 bytes
        // -------------------------
        // flag ini HDLC 7Eh
        // flag fim HDLC 7Eh
        private void enviaParilPack(byte[] dados, int length)
        {
            // Builds and writes one frame. The order is 0x7E, protver, PacoteID, payload, two
            // checksum bytes, 0x7E. Any byte below 0x20 or equal to 0x7D or 0x7E is sent as 0x7D
            // followed by the byte XOR 0x20. Retransmissions call it again with the same buf_tx,
            // and PacoteID is not changed here.
            if (stopping == true)
                return;

            // Recorded before framing so a timeout can resend the same payload length.
            qtosenviou = length;

            int i = 0;
            uint crc = 0;
            int conteudo = 0;

            int pos_buf_hdlc = 0;
            bool hdlc_conv = false;

            // calcula o CRC do pacote pariu TRANSMITIDO
            byte[] buf_hdlc = new byte[2 * (3 + length + 2)];  //pior caso é Byte id e Crc todos precisarem ser convertidos + cabecario 7d 7d + crc 7d 7d
            // i walks the logical bytes: 0 is the opening flag, 1 to length + 4 are the content,
            // and length + 5 is the closing flag. A stuffed byte takes two passes with the same i.
            while (i <= 3 + length + 2)
            {
                if (i == 0)    // cabeçario
                {
                    buf_hdlc[pos_buf_hdlc++] = 0x7E;  //Inicio do pacopte flag 0x7E
                    hdlc_conv = false;
                    crc = 0;
                    i++;
                }
                else if (i < 3 + length + 2)
                {
                    if (i == 1)
                        conteudo = protver;
                    else if (i == 2)
                        conteudo = PacoteID;
                    else if (i < 3 + length)
                        conteudo = dados[i - 3];
                    else if (i == 3 + length)
                        conteudo = (int)((crc >> 8) & 0xFF);
                    else if (i == 3 + length + 1)
                        conteudo = (int)(crc & 0xFF);

                    // Second pass of a stuffed byte: it writes the transformed value and only then
                    // advances i.
                    if (hdlc_conv == true)
                    {
                        hdlc_conv = false;
                        
                        // The checksum sums version, id and payload bytes into 16 bits. It never
                        // includes the checksum bytes themselves.
                        if (i < 3 + length)
                            crc += (uint)conteudo;
                        crc &= 0xFFFF;
                        buf_hdlc[pos_buf_hdlc++] = (byte)(conteudo ^ 0x20);
                        i++;
                    }
                    else
                    {
                        if (conteudo < 0x20 || conteudo == '}' || conteudo == '~' )  // Colocar conteudo no HDLC
                        {
                            buf_hdlc[pos_buf_hdlc++] = (byte)'}';
                            hdlc_conv = true;
                        }
                        else
                        {
                            if (i < 3 + length)
                                crc += (uint)conteudo;
                            crc &= 0xFFFF;

                            buf_hdlc[pos_buf_hdlc++] = (byte)(conteudo);
                            i++;
                        }
                    }

                    // Once all summed bytes are written and no escape is pending, the sum is
                    // complemented exactly once. Its high and low bytes then follow.
                    if ((i == 3 + length) && hdlc_conv == false && (crc != 0xFFFF))
                    {
                        crc = ~crc;
                    }
                }
                else if (i == 3 + length + 2)
                {
                    buf_hdlc[pos_buf_hdlc++] = 0x7E; //fim de pacote
                    i++;
                }
            }                            

            // Escuta em baixo nivel de serial, passa pra frente
            if (func_debug != null)
            {
                byte[] temp = new byte[pos_buf_hdlc];
                for (int j = 0; j < pos_buf_hdlc; j++)
                    temp[j] = buf_hdlc[j];
                func_debug("Tx - ", temp);
            }
    
            // Tries the write up to five times, swallowing each exception. After five failures the
            // frame is silently not sent.
            int vezes=5; 
            do
            {
                try
                {
                    serial.Write(buf_hdlc, 0, pos_buf_hdlc);
                    vezes = 0;
                }
                catch
                {
                    vezes--;
                }
            }while(vezes!=0);

        }




        
        
        // Método para leitura das informações da porta
        // Sincronizado: roda no evento da serial e também na thread de execução (estado 3)
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ReceiverHandle(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the DataReceived thread and, in phase 3, on the worker. Synchronized locks
            // on this instance, so the two calls never overlap. It drains the port into buffer,
            // then handles the bytes according to maqstate. In phases 0 and 1 the bytes are left
            // in buffer.
            if (stopping == true)
                return;

            int l;

            try
            { 
                // When buffer fills, each further byte overwrites the last slot, so rx_pos stays
                // at 255.
                while (serial.BytesToRead != 0)
                {
                    buffer[rx_pos] = (byte)serial.ReadByte();
                    rx_pos += 1;
                    if (rx_pos == buffer.Length)
                        rx_pos -= 1;    // Proteção de estouro...
                }
            }
            catch (Exception r)
            {
                viewer(0, r.Message, true);
            }

            if (rx_pos == 0)
                return;

            switch (maqstate)
            {
                // Receiving modem generic commands
                case 2:
                    // Decodes everything held as ASCII and looks for the current expected reply.
                    // If it is absent, the bytes wait for more data.
                    if (index < resposta.Length)
                    {
                        // Returns what is within the listed string to be checked in MODEM_TABLE
                        string recebido = System.Text.ASCIIEncoding.ASCII.GetString(buffer, 0, rx_pos);
                        if (recebido.Contains(resposta[index]))
                        {
                            // Drops the text up to the end of the match and keeps the rest. For
                            // example, with reply "OK" and 9 bytes "ATZ\r\nOK\r\n", the match ends
                            // at 5 + 2 = 7, so 2 bytes stay and rx_pos becomes 2.
                            int total_len = recebido.IndexOf(resposta[index]) + resposta[index].Length;
                            // Apaga resposta já registrada! chuta buffer do início chegar no começo do texto
                            for (l = 0; l < rx_pos - total_len; l++)
                                buffer[l] = buffer[l + total_len];
                            rx_pos -= total_len;
                            rec_wait.Set();
                        }// Se não atingiu, continua recebendo dados no buffer até atingir a variável resposta...
                    }
                    break;

                //Normal state
                case 3:
                    if (func_debug != null)
                    {
                        byte[] temp = new byte[rx_pos];
                        for (int j = 0; j < rx_pos; j++)
                            temp[j] = buffer[j];
                        func_debug("", temp);
                    }

                    // verifica se recebeu o no-carrier que indica desconexão da linha
                    for (l = 0; l < rx_pos; l++)
                    {
                        int c = buffer[l];
                        // A "\r" that breaks a partial match restarts the count at 1, since "\r"
                        // also begins the pattern. Stop fires once 13 characters, through the
                        // second "\r", have matched.
                        if (c == "\r\nNO CARRIER\r\n"[desconect_pos])
                        {
                            desconect_pos++;
                            if (desconect_pos == 13)
                                Stop();
                        }
                        else if (c == 13)
                        {
                            desconect_pos = 1;
                        }
                        else
                            desconect_pos = 0;

                        // Outside a frame, bytes are ignored until a 0x7E flag, so modem text
                        // never reaches buf_rx.
                        if (ja_recebeu_cabecario == false)
                        {
                            if (c == 126)    // 0x7e cabecario
                            {
                                pos = 0;     //Para conteudo não colocar cabeçario do protocolo ???
                                ja_recebeu_cabecario = true;
                                converta_hdlc = false;
                                checksum = 0;
                                // Each incoming frame byte rearms the worker's 25-tick timer, so a
                                // slow frame is not taken for a lost reply.
                                modem_timer = 25;
                            }
                        }
                        else
                        {
                            if (c == 126 && converta_hdlc == false)   // Verifica final de pacote
                            {
                                // Verifica se não foi um falso rodapé
                                if (pos < 5)
                                {
                                    pos = 0;
                                    converta_hdlc = false;
                                    checksum = 0;
                                }
                                else
                                {
                                    ja_recebeu_cabecario = false;
                                    checksum &= 0xFFFF;
                                    // Folds the 16-bit sum into 8 bits twice, and a valid frame
                                    // gives 0xFF. For example, 0x1FE becomes 0xFE + 0x01 = 0xFF.
                                    checksum = (checksum & 0xFF) + (checksum >> 8);
                                    checksum = (checksum & 0xFF) + (checksum >> 8);
                                    if (checksum == 0xFF)
                                    {
                                        checksum = 0;
                                        int versao_pacote = buf_rx[0];
                                        if ((buf_rx[0] & 0xF0) > 0x20)
                                        {
                                            viewer(0, Strings.Versao_do_protocolo_nao_suportadaDP + " " + Convert.ToString(buf_rx[0], 16), false);
                                            viewer(0, Strings.Obtenha_com_o_fabricante_o_software_corretoPT, false);
                                        }
                                        else
                                        {
                                            c = buf_rx[1];
                                            // Only the expected id is accepted. A repeated id is
                                            // reported and dropped without waking the worker, so
                                            // the worker's timer decides any resend.
                                            if (c == PacoteID)
                                            {
                                                PacoteID++;
                                                if (PacoteID > 255)
                                                    PacoteID = 0;
                                                protver = versao_pacote;

                                                // Older versions take the length from the single
                                                // record's length byte. Newer ones use the collected
                                                // byte count minus the two checksum bytes.
                                                if (protver < 0x20)
                                                    TamanhoRxTotal = buf_rx[2] + 4;
                                                else
                                                {
                                                    TamanhoRxTotal = pos - 2;
                                                    pos = 0;
                                                }
                                                // Stopping the timer cancels the pending
                                                // retransmission before the worker is woken.
                                                modem_timer = 0;
                                                rec_wait.Set();
                                            }
                                            else
                                            {
                                                viewer(0, Strings.Pacote_duplicado_descartado, false);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // After a bad checksum, the worker's last frame is resent
                                        // after two more idle ticks.
                                        modem_timer = 2;
                                        viewer(0, string.Format(Strings.Pacote_descartadoEX_ChecksumIGX, checksum), false);
                                    }
                                }
                            }
                            else
                            {
                                if (converta_hdlc == true)
                                {
                                    converta_hdlc = false;
                                    // Second byte of an escape pair: it is restored and then
                                    // summed and stored below.
                                    c = (c ^ 0x20) & 0xFF;
                                }
                                else if (c == '}')
                                {
                                    converta_hdlc = true;
                                    continue;  // descarta o 7d
                                }

                                if (converta_hdlc == false)
                                {
                                    checksum += c;
                                    buf_rx[pos] = (byte)(c);
                                    pos++;
                                    if (pos < 256)
                                        modem_timer = 25;
                                    // As duas linhas abaixo destroem as amostras porque pulam a amostra armazenada 
                                    if (pos >= buf_rx.Length)
                                        pos = buf_rx.Length - 1;
                                }
                            }
                        }
                    }
                    // Phase 3 always consumes everything received, even bytes outside a frame.
                    rx_pos = 0;

                    break;
            }
        }








        /*
         * Interface de comandos
        */

        // Verifica se já foi detectada a portadora do modem
        public bool IsConnected()
        {
            // True only from the first packet received in state 2 until Stop, Kill or a new
            // command sequence.
            return onLine;
        }


        // Método - Inicia thread para discagem e comunicação
        public bool Connect()
        {
            // Only asks the worker to open the port and dial, so it always returns true. Success
            // or failure is reported later through viewer.
            maqstate = 1;
            evento.Set();
            return true;
        }



        // Método para hangup na linha
        public bool Disconnect()
        {
            return Stop();
        }





        /// <summary>
        /// Queues a block laid out as the worker reads it: a two-byte big-endian total length, four
        /// header bytes, then service records from offset 6. If the protocol is idle it wakes the
        /// worker. Otherwise the block waits for the next pass with nothing pending. It returns the
        /// queue length, read after the lock is released.
        /// </summary>
        public int Execute(byte[] comando)
        {
            lock (servicos.SyncRoot)
            {
                servicos.Add(comando);
                if (ocioso == true)          /// write_in manda direto ocioso estado em idle protocolo para o modem
                {                            // so set retorna!! nao espera mais nada!
                    acordadoPorExecute = true;
                    rec_wait.Set();
                }
            }
            return servicos.Count;
        }





        public void setRetExecute(RetExecute funcao)
        {
            // Handlers add up, and each one receives the same block array.
            func_retorno += funcao;
        }




        public void setCurrentStatus(CurrentStatus viewer)
        {
            // Handlers add up rather than replace each other.
            this.viewer += viewer;
        }




        public void setDebugWin(DebugFunc funcao)
        {
            func_debug = funcao;
        }





        public int getLastError()
        {
            // Always throws, so callers must not rely on it.
            throw new NotSupportedException();
        }





        /// <summary>
        /// Offline it reports PARIL with 31-byte buffers and version 0. Online with version 0x20 or
        /// higher it reports 64, or 32 in slow mode. It reports 3072 whenever fewer than two
        /// commands are configured, even in slow mode.
        /// </summary>
        public void getResources(ref ComResources r)
        {
            r.protocol = "PARIL";
            r.maxBufRx = 31;
            r.maxBufTx = 31;
            r.version = 0;
            if (onLine)
            {
                r.version = protver;
                if (protver >= 0x20)
                {
                    r.maxBufRx = 64;
                    r.maxBufTx = 64;
                    if (ModemLento)
                    {
                        r.maxBufRx = 32;
                        r.maxBufTx = 32;
                    }
                    if (comando.Length < 2) // Se é o modem NATIVO então não usa buffer
                    {
                        r.maxBufRx = 3072;
                        r.maxBufTx = 3072;
                    }
                }
            }
        }





        /// <summary>
        /// Clears onLine, asks the worker to end, and busy-waits until its finally block has run,
        /// which can take up to the current wait's timeout. Only then does it close the port.
        /// </summary>
        public void Kill()
        {
            onLine = false;
            ThreadStop();
            while (!Stopped) ;
            serial.Close();
        }





        /// <summary>
        /// Only affects getResources, and only while online with version 0x20 or higher and more
        /// than one configured command.
        /// </summary>
        public void ModoLento(bool lento)
        {
            ModemLento = lento;
        }

    }
    
    
    
    
    // Classe temporaria
    class BdConnection
    {
        internal DataTable directQuery(string p)
        {
            return new DataTable();
        }
    }
}
