/*
 * Lets the user pick an equipment type, edit its function values and send them over a serial link.
 * Picking a type rebuilds the body panel with one GroupFunc per function row, filled first with
 * defaults and then with any values saved in the XML. Programming turns those values into bytes,
 * opens a ModemControl with the download password and binds a new CommandControl to it. The
 * CommandControl reports back through myStatus and myAlert, which may be called off the UI thread
 * and so re-post themselves with BeginInvoke. When the equipment identifies itself, myAlert's info
 * case starts the transfer using the address, function ids and values that programar stored, and
 * later progress messages move the bar. The text of btn_programar, Programar or Cancelar, is the
 * state that the click, progress and reset paths test.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyraLix.Comunicacao;
using SyraLix.Gerenciadores;
using System.IO.Ports;
using SyraLix.GUI;
using System.Drawing;
using System.Collections;
using SyraLix.Properties;
using System.Data;

namespace SyraLix.UI
{
    /// <summary>
    /// Main window; it holds at most one link at a time, in Comunicador, together with the
    /// CommandControl bound to that link in Connect.
    /// </summary>
    public class TelaPrincipal : Form
    {
        #region Atributos

        //Acessa as informações do banco e do xml
        private gerFuncoes gerFuncoes;

        //Comandos e protocolo de comunicacao
        private CommandControl commandControl;

        //Conexão serial com o equipamento
        private ModemControl modemControl;

        //Comunicador permite a forma de comunicação expandida com multiplos modelos
        private Comunicador Comunicador;

        //Acessa as informações contidas no arquivo XML.
        private XmlConnection xmlConnection;

        /// <summary>
        /// Integer copy of the language read in the constructor; after that the window reads and
        /// writes Strings.linguagem directly, and that is the value saved on closing.
        /// </summary>
        private int linguagem;
        private string portaSerial;

        //Número total de funções para programação contínua.
        private int numFuncoesTotal;
        //Número de funções já programadas para programação contínua.
        private int numFuncoesProgramadas;

        //Atributos para armazenar as informações contidas na interface como programar
        private ArrayList funcoes;
        /// <summary>
        /// Together with funcoes and endereco, these are set by programar and read later when the
        /// info reply arrives; valores holds one byte array per function id, in the same order as
        /// funcoes.
        /// </summary>
        private ArrayList valores;
        private int endereco;

        /// <summary>
        /// The header holds the selection inputs at fixed coordinates, the body holds the GroupFunc
        /// controls, the status panel holds the progress bar and the footer holds the three
        /// buttons.
        /// </summary>
        private Panel panelHeader;
        private Label lblEqtos;
        private ComboBox comboboxEqtos;
        private Label lblSerial;
        private ComboBox comboboxSerial;
        private Label lblSenha;
        private TextBox txtSenhaDownload;
        private Label lblStatus;
        /// <summary>
        /// Log box; myAlert inserts each message as one line at the caret.
        /// </summary>
        private TextBox TBtextinfo;
        private Label lblEndereco;
        private TextBox txtEnderecoEqto;
        private PictureBox picPortugues;
        private PictureBox picEspanhol;
        private Panel panelBody;
        private Panel panelStatus;
        /// <summary>
        /// Runs from 0 to 100 as a percentage while programming, and is switched to Marquee while
        /// the link is being set up.
        /// </summary>
        private ProgressBar prgStatus;
        private FlowLayoutPanel panelFooter;
        private Button btn_programar;
        private Button btn_default;
        private Button btn_salvar;

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor da classe TelaPrincipal.
        /// </summary>
        public TelaPrincipal()
        {
            // gerFuncoes must exist before Desenhar_Form, which fills the equipment list from it;
            // xmlConnection must exist before SelectedIndex is set below, since that fires the
            // handler that reads saved values.
            gerFuncoes = new gerFuncoes();
            xmlConnection = new XmlConnection();

            // Saved settings; the UltimoSelecionado and Serial tables are optional, and each is
            // read from its first row only.
            DataSet source = xmlConnection.getEquipamentos;

            // The language defaults to the current Strings setting. The saved one replaces it only
            // if its row reads and converts; otherwise the fallback is restored.
            linguagem = (int)Strings.linguagem;
            if (source.Tables.Contains("UltimoSelecionado"))
            {
                try
                {
                    linguagem = Convert.ToInt32(source.Tables["UltimoSelecionado"].Rows[0]["linguagem"]);
                    // The saved language is applied before Desenhar_Form so the labels and buttons
                    // are drawn in it from the start.
                    Strings.linguagem = (Strings.LINGUAGEM)linguagem;
                }
                catch { linguagem = (int)Strings.linguagem; }
            }
            // Runs after the language is settled, because it ends by calling
            // Desenhar_Form_Strings, which reads Strings.
            Desenhar_Form();
            if (source.Tables.Contains("Serial"))
            {
                // Unlike the language block there is no try here, so a Serial table with no rows
                // or a missing column throws out of the constructor.
                comboboxSerial.SelectedItem = source.Tables["Serial"].Rows[0]["porta"];
                txtSenhaDownload.Text = source.Tables["Serial"].Rows[0]["senha"].ToString();
            }

            if (source.Tables.Contains("UltimoSelecionado"))
            {
                // Changing SelectedIndex from its initial -1 raises SelectedIndexChanged, which
                // builds the function panel and loads saved values; an index outside the item list
                // throws ArgumentOutOfRangeException.
                comboboxEqtos.SelectedIndex = Convert.ToInt32(source.Tables["UltimoSelecionado"].Rows[0]["indice"]);
            }
        }

        #endregion

        #region Metodos

        private void Desenhar_Form()
        {
            // Every header control is placed from the one above it, at its Y plus its Height, with
            // a 5-pixel gap between groups; for example lblEqtos at (10,10) with height 20 puts
            // comboboxEqtos at Y 30.
            lblEqtos = new System.Windows.Forms.Label();
            lblEqtos.Size = new System.Drawing.Size(160, 20);
            lblEqtos.Location = new System.Drawing.Point(10, 10);
            lblEqtos.BackColor = Color.Transparent;
            lblEqtos.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblEqtos.ForeColor = SystemColors.ControlDarkDark;

            comboboxEqtos = new System.Windows.Forms.ComboBox();
            // DropDownList limits the text to a listed equipment name, which the change handler
            // passes to gerFuncoes as is.
            comboboxEqtos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboboxEqtos.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            comboboxEqtos.Size = new System.Drawing.Size(150, 20);
            comboboxEqtos.Location = new System.Drawing.Point(lblEqtos.Location.X, lblEqtos.Location.Y + lblEqtos.Height);
            // The handler is attached before the items are added; adding items does not change the
            // selection, so it first fires when the constructor sets SelectedIndex.
            comboboxEqtos.SelectedIndexChanged += new System.EventHandler(this.comboboxEqtos_SelectedIndexChanged);

            // Each element is cast to string by the foreach, so a non-string element throws
            // InvalidCastException here.
            ArrayList listaEquipamentos = gerFuncoes.getListaEqtos();

            foreach (string item in listaEquipamentos)
            {
                comboboxEqtos.Items.Add(item);
            }

            lblEndereco = new System.Windows.Forms.Label();
            lblEndereco.Size = new System.Drawing.Size(180, 20);
            lblEndereco.Location = new System.Drawing.Point(comboboxEqtos.Location.X, comboboxEqtos.Location.Y + comboboxEqtos.Height + 5);
            lblEndereco.BackColor = Color.Transparent;
            lblEndereco.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblEndereco.ForeColor = SystemColors.ControlDarkDark;

            txtEnderecoEqto = new System.Windows.Forms.TextBox();
            txtEnderecoEqto.Size = new System.Drawing.Size(50, 20);
            txtEnderecoEqto.Location = new System.Drawing.Point(lblEndereco.Location.X, lblEndereco.Location.Y + lblEndereco.Height);
            
            lblSerial = new System.Windows.Forms.Label();
            lblSerial.Size = new System.Drawing.Size(160, 20);
            lblSerial.BackColor = Color.Transparent;
            lblSerial.Location = new System.Drawing.Point(200, 10);
            lblSerial.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblSerial.ForeColor = SystemColors.ControlDarkDark;

            comboboxSerial = new System.Windows.Forms.ComboBox();
            // The port list is read once when the form is built; the default DropDown style also
            // lets the user type a name that is not in the list.
            comboboxSerial.Items.AddRange(SerialPort.GetPortNames());
            comboboxSerial.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            comboboxSerial.Size = new System.Drawing.Size(150, 20);
            comboboxSerial.Location = new System.Drawing.Point(lblSerial.Location.X, lblSerial.Location.Y + lblSerial.Height);
            
            lblSenha = new System.Windows.Forms.Label();
            lblSenha.BackColor = Color.Transparent;
            lblSenha.Size = new System.Drawing.Size(180, 20);
            lblSenha.Location = new System.Drawing.Point(comboboxSerial.Location.X, comboboxSerial.Location.Y + comboboxSerial.Height + 5);
            lblSenha.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblSenha.ForeColor = SystemColors.ControlDarkDark;

            txtSenhaDownload = new System.Windows.Forms.TextBox();
            txtSenhaDownload.Size = new System.Drawing.Size(150, 20);
            txtSenhaDownload.Location = new System.Drawing.Point(comboboxSerial.Location.X, lblSenha.Location.Y + lblSenha.Height);
            txtSenhaDownload.PasswordChar = '*';
            // Six characters at most, which programar reads as up to three hex bytes; for example
            // "A1B2C3" becomes 0xA1, 0xB2, 0xC3.
            txtSenhaDownload.MaxLength = 6;

            lblStatus = new System.Windows.Forms.Label();
            lblStatus.BackColor = Color.Transparent;
            lblStatus.Size = new System.Drawing.Size(160, 20);
            lblStatus.Location = new System.Drawing.Point(380, 10);
            lblStatus.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblStatus.ForeColor = SystemColors.ControlDarkDark;

            TBtextinfo = new System.Windows.Forms.TextBox();
            TBtextinfo.ForeColor = Color.Black;
            TBtextinfo.BackColor = Color.White;
            TBtextinfo.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            TBtextinfo.Size = new System.Drawing.Size(200, 80);
            TBtextinfo.Location = new System.Drawing.Point(lblStatus.Location.X, lblStatus.Location.Y + lblStatus.Height);
            TBtextinfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            TBtextinfo.ScrollBars = ScrollBars.None;
            // Multiline with no scroll bars; new lines stay visible because myAlert calls
            // ScrollToCaret after each insert.
            TBtextinfo.Multiline = true;

            picPortugues = new System.Windows.Forms.PictureBox();
            picPortugues.Cursor = System.Windows.Forms.Cursors.Hand;
            picPortugues.Image = global::SyraLix.Properties.Resources.Brazil_icon;
            picPortugues.Location = new System.Drawing.Point(640, 40);
            picPortugues.Size = new System.Drawing.Size(60,40);
            this.picPortugues.Click += new System.EventHandler(this.picPortugues_Click);

            picEspanhol = new System.Windows.Forms.PictureBox();
            picEspanhol.Cursor = System.Windows.Forms.Cursors.Hand;
            picEspanhol.Image = global::SyraLix.Properties.Resources.Spain_icon;
            picEspanhol.Location = new System.Drawing.Point(730, 40);
            picEspanhol.Size = new System.Drawing.Size(60, 40);
            this.picEspanhol.Click += new System.EventHandler(this.picEspanhol_Click);

            panelHeader = new System.Windows.Forms.Panel();
            panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelHeader.Padding = new Padding(10);
            panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            panelHeader.AutoSize = true;
            // GrowAndShrink lets the header's height follow its absolutely placed children instead
            // of a fixed size.
            panelHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelHeader.BackColor = System.Drawing.SystemColors.ControlLight;
            panelHeader.Controls.Add(lblEqtos);
            panelHeader.Controls.Add(comboboxEqtos);
            panelHeader.Controls.Add(lblSerial);
            panelHeader.Controls.Add(comboboxSerial);
            panelHeader.Controls.Add(lblSenha);
            panelHeader.Controls.Add(txtSenhaDownload);
            panelHeader.Controls.Add(lblStatus);
            panelHeader.Controls.Add(TBtextinfo);
            panelHeader.Controls.Add(lblEndereco);
            panelHeader.Controls.Add(txtEnderecoEqto);
            panelHeader.Controls.Add(picPortugues);
            panelHeader.Controls.Add(picEspanhol);
            panelHeader.BackgroundImage = global::SyraLix.Properties.Resources.background_feature;
                        
            panelBody = new System.Windows.Forms.Panel();
            panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            panelBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelBody.Padding = new Padding(10);
            panelBody.BackColor = SystemColors.Window;
            // AutoScroll lets the user reach GroupFunc controls whose stored _TOP/_LEFT positions
            // lie outside the visible area.
            panelBody.AutoScroll = true;

            prgStatus = new System.Windows.Forms.ProgressBar();
            prgStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            
            panelStatus = new System.Windows.Forms.Panel();
            panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            // Only the height of 25 counts here; the width is set by docking to the bottom.
            panelStatus.Size = new System.Drawing.Size(0, 25);
            panelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelStatus.Padding = new Padding(5);
            panelStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            panelStatus.Controls.AddRange(new Control[] { prgStatus });

            // The buttons get no size or text here; their texts are set in Desenhar_Form_Strings
            // and the footer's flow layout places them.
            btn_programar = new System.Windows.Forms.Button();
            this.btn_programar.Click += new System.EventHandler(this.btn_programar_Click);
            
            btn_default = new System.Windows.Forms.Button();
            this.btn_default.Click += new System.EventHandler(this.btn_default_Click);

            btn_salvar = new System.Windows.Forms.Button();
            this.btn_salvar.Click += new System.EventHandler(this.btn_salvar_Click);
            
            panelFooter = new System.Windows.Forms.FlowLayoutPanel();
            panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelFooter.Padding = new Padding(10);
            panelFooter.AutoSize = true;
            panelFooter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelFooter.BackColor = System.Drawing.SystemColors.ControlLight;
            panelFooter.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            panelFooter.Controls.AddRange(new Control[] { btn_programar, btn_default, btn_salvar });
            panelFooter.BackgroundImage = global::SyraLix.Properties.Resources.background_feature;

            this.Text = "SyraLix V1.21";
            StartPosition = FormStartPosition.CenterScreen;
            Icon = global::SyraLix.Properties.Resources.Icone_programa;
            ClientSize = new System.Drawing.Size(830, 600);
            ControlBox = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;            
            // Docking is laid out from the last child to the first, so the footer takes the bottom
            // edge, the status panel sits above it, the header takes the top, and panelBody, first
            // in the array, fills what is left.
            Controls.AddRange(new Control[] { panelBody, panelHeader, panelStatus, panelFooter });
            FormClosing += new FormClosingEventHandler(TelaPrincipal_FormClosing);

            // Called last because it sets the texts of labels and buttons that must already exist.
            Desenhar_Form_Strings();
        }

        /// <summary>
        /// Sets only the texts that depend on Strings.linguagem; the flag handlers call it and then
        /// rebuild the body so the GroupFunc captions change as well.
        /// </summary>
        private void Desenhar_Form_Strings()
        {
            lblEqtos.Text = Strings.Tipo_de_equipamentoDP;
            lblEndereco.Text = Strings.Endereco_de_barramentoDP;
            lblSerial.Text = Strings.Porta_serialDP;
            lblSenha.Text = Strings.Senha_de_DownloadDP;
            lblStatus.Text = Strings.Status_da_serialDP;

            btn_programar.Text = Strings.Programar;
            btn_default.Text = Strings.Padrao;
            btn_salvar.Text = Strings.Salvar;
        }

        /// <summary>
        /// Obtem os dados da interface para retorno das funções e valores.
        /// </summary>
        /// <returns>Vetor de ArrayList na seguinte ordem: Vetor de funções e funçoes. </returns>
        private ArrayList[] ExtrairFuncoesValores()
        {
            // Walks the body in Controls order and skips anything that is not a GroupFunc, so
            // index i of funcoes always matches index i of valores.
            ArrayList funcoes = new ArrayList();
            ArrayList valores = new ArrayList();
            foreach (Control ctrl in panelBody.Controls)
            {
                if (ctrl is GroupFunc)
                {
                    GroupFunc grupo = (GroupFunc)ctrl;

                    funcoes.Add(grupo.ID_funcao);
                    String val = grupo.getVal();
                    byte[] valores_hex;

                    // Text values are sent as one byte per character, the low 8 bits of each
                    // UTF-16 unit, plus a trailing 0; for example "AB" becomes 0x41, 0x42, 0x00.
                    if (grupo.isString())
                    {
                        valores_hex = new byte[val.Length + 1];
                        for (int k = 0; k < val.Length; k++)
                        {
                            valores_hex[k] = (byte)val[k];
                        }
                        valores_hex[valores_hex.Length - 1] = 0;
                    }
                    else
                    {
                        // Hex values are rounded up to whole bytes and a "0" is appended so an odd
                        // length pads the last nibble; for example "ABC" gives a length of 2, then
                        // "ABC0" gives 0xAB, 0xC0, while an empty string gives an empty array.
                        valores_hex = new byte[(val.Length + 1) / 2];
                        val += "0";
                        for (int k = 0; k < valores_hex.Length; k++)
                        {
                            // Two hex digits never exceed 0xFF, so the byte cast keeps the full
                            // value; a non-hex pair throws FormatException, which
                            // btn_programar_Click's catch shows to the user.
                            valores_hex[k] = (byte)Convert.ToInt16(val.Substring((k) * 2, 2), 16);
                        }
                    }

                    valores.Add(valores_hex);
                }
            }

            return new ArrayList[] { funcoes, valores };
        }

        /// <summary>
        /// Obtem os dados da interface para retorno das funções e valores.
        /// </summary>
        /// <returns>Vetor de ArrayList na seguinte ordem: Vetor de funções e funçoes. </returns>
        private ArrayList[] ExtrairFuncoesStrings()
        {
            // Same walk as ExtrairFuncoesValores, but it keeps the raw text of each value; this is
            // the form that btn_salvar_Click writes to the XML.
            ArrayList funcoes = new ArrayList();
            ArrayList valores = new ArrayList();
            foreach (Control ctrl in panelBody.Controls)
            {
                if (ctrl is GroupFunc)
                {
                    GroupFunc grupo = (GroupFunc)ctrl;

                    funcoes.Add(grupo.ID_funcao);
                    String val = grupo.getVal();

                    valores.Add(val);
                }
            }

            return new ArrayList[] { funcoes, valores };
        }

        /// <summary>
        /// Alert callback given to CommandControl; the argument is either a string to log or a
        /// RETCONST code that drives the programming flow.
        /// </summary>
        private void myAlert(object parm)
        {
            // Calls from the communication side are re-posted to the UI thread without waiting, so
            // every branch below touches controls only on that thread.
            if (InvokeRequired)
            {
                object[] lparm = new object[1];
                lparm[0] = parm;
                
                BeginInvoke(new Alert(myAlert), lparm);
                return;
            }
            // The exact runtime type chooses the branch, and any other type is ignored; a null
            // argument throws at GetType.
            if (parm.GetType() == Type.GetType("System.String", false, true))
            {
                // Setting SelectedText inserts at the current caret, and ScrollToCaret then brings
                // that point into view.
                TBtextinfo.SelectedText = (String)parm + "\r\n";
                TBtextinfo.ScrollToCaret();
            }
            else if (parm.GetType() == Type.GetType("SyraLix.Comunicacao.RETCONST", false, true))
            {
                RETCONST ret = (RETCONST)parm;
                switch (ret)
                {
                    // The text comes from GetLastError rather than from the argument, and only
                    // MSG_ERROR messages also get a dialog.
                    case RETCONST.retexec:
                        StatusInform s = commandControl.GetLastError();
                        TBtextinfo.SelectedText = s.msg + "\r\n";
                        TBtextinfo.ScrollToCaret();
                        if (s.msg_type == MsgType.MSG_ERROR)
                        {
                            System.Windows.Forms.MessageBox.Show(s.msg.ToString(), Strings.Atencao);
                        }
                        break;
                    // Identification reply: the first two characters of NomeEqto must occur in the
                    // eqtos string before anything is sent; a name shorter than two characters
                    // makes Remove throw, and any exception here ends in the error dialog below.
                    case RETCONST.info:
                        try
                        {
                            string eqtos = "VW16Z";
                            string tipoConectado = "";

                            tipoConectado = commandControl.NomeEqto().Remove(2);

                            if (!eqtos.Contains(tipoConectado))
                            {
                                // Two known prefixes are swapped for display names in the message;
                                // any other prefix is shown as its two raw characters.
                                if (tipoConectado == "VI")
                                    tipoConectado = "EVVEREX";
                                if (tipoConectado == "VW")
                                    tipoConectado = "VW16Zxxx";
                                System.Windows.Forms.MessageBox.Show(String.Format(Strings.O_equipamento_que_voce_esta_tentando_conectar_nao_e_um_X_mas_sim_um_YPT, eqtos, tipoConectado), Strings.Atencao, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // A mismatch puts the window back to idle: the button reads
                                // Programar again, the type can be changed, the link is closed and
                                // the bar leaves Marquee.
                                btn_programar.Text = Strings.Programar;
                                comboboxEqtos.Enabled = true;
                                if (Comunicador.IsConnected())
                                {
                                    Comunicador.Disconnect();
                                }
                                prgStatus.Style = ProgressBarStyle.Continuous;
                            }
                            else
                            {
                                // Progress is counted against the funcoes stored by programar; the
                                // bar restarts at 0 of 100 before CommandControl is handed the
                                // address, ids and byte arrays.
                                numFuncoesTotal = funcoes.Count;
                                numFuncoesProgramadas = 0;
                                prgStatus.Style = ProgressBarStyle.Continuous;
                                prgStatus.Maximum = 100;
                                prgStatus.Value = numFuncoesProgramadas;

                                commandControl.programar(endereco, funcoes, valores);
                            }
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show(Strings.Falha_ao_tentar_identificar_o_Tipo_de_EquipamentoEX, Strings.Erro, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    // Command errors only raise a dialog, with no log line and no reset of the
                    // button or link.
                    case RETCONST.cmd_err:
                        StatusInform st = commandControl.GetLastError();
                        if (st.msg_type == MsgType.MSG_ERROR)
                        {
                            System.Windows.Forms.MessageBox.Show(st.msg);
                        }
                        if (st.msg_type == MsgType.MSG_WARNING)
                        {
                            System.Windows.Forms.MessageBox.Show(st.msg, Strings.Atencao, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    // Program read replies are ignored here.
                    case RETCONST.leitura_prog:
                        return;
                    case RETCONST.programacao:
                        // Progress counts only while a run is active, with the button reading
                        // Cancelar and enabled; after a cancel the button reads Programar, so late
                        // replies are dropped.
                        if (btn_programar.Text == Strings.Cancelar && btn_programar.Enabled == true)
                        {
                            try
                            {
                                // The first three characters of the last message are parsed as the
                                // index of the function reached; for example, with 8 functions,
                                // "003" gives 3*100/8 = 37 percent by integer division.
                                int indice = Convert.ToInt32(commandControl.GetLastError().msg.Substring(0, 3));
                                // An index at or beyond the total ends the run; because the zero
                                // total is tested here, the division in the else branch only runs
                                // with a total above zero.
                                if (indice >= numFuncoesTotal || numFuncoesTotal == 0)
                                {
                                    prgStatus.Style = ProgressBarStyle.Continuous;
                                    prgStatus.Value = 0;
                                    // The end message is modal and owned by this window, and the
                                    // link is closed only after the user dismisses it.
                                    System.Windows.Forms.MessageBox.Show(this, Strings.Equipamento_programadoEX, Strings.Fim_da_programacao, MessageBoxButtons.OK, MessageBoxIcon.None);
                                    //Fim da Programação
                                    if (Comunicador.IsConnected())
                                    {
                                        Comunicador.Disconnect();
                                    }

                                    btn_programar.Enabled = true;
                                    btn_programar.Text = Strings.Programar;
                                    comboboxEqtos.Enabled = true;
                                }
                                else
                                {
                                    prgStatus.Style = ProgressBarStyle.Continuous;
                                    prgStatus.Value = (indice * 100) / numFuncoesTotal;
                                }
                            }
                            catch (Exception e)
                            {
                                // A message that does not start with three digits lands here; the
                                // button and type list are restored so a new run can be started.
                                btn_programar.Enabled = true;
                                btn_programar.Text = Strings.Programar;
                                comboboxEqtos.Enabled = true;
                                System.Windows.Forms.MessageBox.Show("ProgPanels: \n" + e.Message, Strings.Atencao, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// CurrentStatus callback for link setup; it prefixes the percentage, so 40 with "Abrindo"
        /// is logged as "40% - Abrindo".
        /// </summary>
        private void myStatus(int porcentagem, String msg, bool isError)
        {
            // Re-posted to the UI thread in the same way as myAlert, with all three arguments.
            if (InvokeRequired)
            {
                BeginInvoke(new CurrentStatus(myStatus), new object[] { porcentagem, msg, isError });
                return;
            }

            msg = porcentagem.ToString() + "% - " + msg;

            // At 100 the connected line is written before the percentage line that myAlert logs at
            // the end; an isError flag that arrives with 100 does not reach the reset branch.
            if (porcentagem == 100)
            {
                try
                {
                    if (Comunicador.IsConnected())
                    {
                        TBtextinfo.SelectedText = Strings.Conectado_e_comunicando_com_o_equipamento_remoto + "\r\n";
                        TBtextinfo.ScrollToCaret();
                    }
                }
                catch
                {
                    // An exception from IsConnected is treated as a failed connection and returns
                    // the window to idle.
                    System.Windows.Forms.MessageBox.Show(Strings.Nao_foi_possivel_se_conectar_a_porta_serialPT, Strings.ErroEX, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btn_programar.Text = Strings.Programar;
                    btn_programar.Enabled = true;
                    comboboxEqtos.Enabled = true;
                    if (Comunicador.IsConnected())
                    {
                        Comunicador.Disconnect();
                    }
                    prgStatus.Style = ProgressBarStyle.Continuous;
                }
            }
            else if (isError)
            {
                // An error below 100 closes the link and puts the controls back to idle before the
                // message is logged.
                if (Comunicador.IsConnected())
                {
                    Comunicador.Disconnect();
                }
                btn_programar.Enabled = true;
                btn_programar.Text = Strings.Programar;
                comboboxEqtos.Enabled = true;
                prgStatus.Style = ProgressBarStyle.Continuous;
            }
            myAlert(msg);
        }

        /// <summary>
        /// Stores the run's address, ids and values for myAlert's info case, which starts the
        /// actual transfer; this method only opens the link.
        /// </summary>
        internal void programar(int endereco, String porta, String senhaDownload, ArrayList funcoes, ArrayList valores)
        {
            this.endereco = endereco;
            this.funcoes = funcoes;
            this.valores = valores;
            // The password is read as hex pairs, and Length/2 drops a trailing odd character; for
            // example "A1B2C" gives 0xA1, 0xB2.
            byte[] senhaD = new byte[senhaDownload.Length / 2];
            try {
                for (int i = 0; i < senhaD.Length; i++)
                {
                    senhaD[i] = (byte)Convert.ToInt16(senhaDownload.Substring(i * 2, 2), 16);
                }
            }
            catch (Exception e)
            {
                // The localized prefix is added and the error is rethrown to btn_programar_Click,
                // which restores the button and the type list.
                throw new Exception(Strings.Falha_na_senha_de_downloadDP + "\n" + e.Message);
            }
            if (Connect(porta, senhaD))
            {
                // Marquee shows activity until myAlert's info case sets a real percentage.
                prgStatus.Style = ProgressBarStyle.Marquee;
            }
            else
                throw new Exception(Strings.Nao_foi_possivel_se_conectar_a_porta_serialPT);
        }

        public Boolean Connect(String porta, byte[] senhaDownload)
        {
            try {
                // A previous link is closed and its thread stopped first, so that the port is free
                // for the new ModemControl and no old thread keeps the program from ending.
                if (Comunicador != null && Comunicador.IsConnected()) {
                    Comunicador.Disconnect();
                }
                if (Comunicador != null)
                    Comunicador.Kill();
                // The link handshake is a single command, "START\r", which must be answered with
                // "OK", using the delay value 3000 and the value 57600 passed to ModemControl.
                String[] ATs = null;
                String[] ATCheckString = null;
                int[] ATDelay = null;
                int timeout = 0;

                ATs = new String[] { "START\r" };
                ATCheckString = new String[] { "OK" };
                ATDelay = new int[] { 3000 };
                modemControl = new ModemControl(porta, ATs, ATCheckString, ATDelay, 57600);
                // The password bytes are given to the modem link before it is stored as the
                // current Comunicador.
                modemControl.setConnectionInfo(senhaDownload);
                Comunicador = modemControl;

                if (Comunicador != null)
                {
                    // A fresh CommandControl is made for each link, wired to myStatus and myAlert,
                    // and bound to the link before Connect is called on it.
                    commandControl = new CommandControl(timeout, new CurrentStatus(myStatus), null, new Alert(myAlert), "SERIAL", false, 0);
                    commandControl.setComunicador(Comunicador);
                    Comunicador.Connect();
                }
                // True only means that nothing threw; the outcome of the link itself arrives later
                // through myStatus.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void setPortaSerial(String porta)
        {
            this.portaSerial = porta;
        }

        private void PreencheValores(DataTable dataTable)
        {
            // For each GroupFunc, the first saved row whose funcao column matches its id replaces
            // the value; groups with no matching row keep their defaults.
            foreach (Control ctrl in panelBody.Controls)
            {
                if (ctrl is GroupFunc)
                {
                    GroupFunc grupo = (GroupFunc)ctrl;
                    DataRow[] row = dataTable.Select("funcao = '" + grupo.ID_funcao + "'");
                    if (row.Length > 0)
                    {
                        grupo.setVal(row[0]["valor"].ToString());
                    }
                }
            }
        }

        #endregion

        #region Event_Handlers

        //Evento da imagem portugues.
        private void picPortugues_Click(object sender, EventArgs e)
        {
            // After switching the language the labels are redrawn and the change handler is called
            // directly to rebuild the body, which also throws away unsaved edits and reloads
            // defaults and saved values.
            Strings.linguagem = Strings.LINGUAGEM.PTBR;
            Desenhar_Form_Strings();
            comboboxEqtos_SelectedIndexChanged(comboboxEqtos, null);
        }
        
        //Evento da imagem espanhol.
        private void picEspanhol_Click(object sender, EventArgs e)
        {
            // Same sequence as the Portuguese flag, for Spanish.
            Strings.linguagem = Strings.LINGUAGEM.ES;
            Desenhar_Form_Strings();
            comboboxEqtos_SelectedIndexChanged(comboboxEqtos, null);
        }

        //Evento do botão Padrão.
        private void btn_default_Click(object sender, EventArgs e)
        {
            // Only acts when the type shown is not the placeholder text; each GroupFunc then
            // reloads its own default value.
            if (comboboxEqtos.Text != Strings.Escolha_o_equipamento)
            {
                foreach (Control ctrl in panelBody.Controls)
                {
                    if (ctrl is GroupFunc)
                    {
                        GroupFunc grupo = (GroupFunc)ctrl;
                        grupo.LoadDefault();
                    }
                }
            }
        }

        //Evento do botão Salvar.
        private void btn_salvar_Click(object sender, EventArgs e)
        {
            try
            {

                // Three paths differ only in their confirmation question and all make the same
                // Salvar_Xml call; only Yes saves, while No and Cancel both do nothing.
                if (comboboxEqtos.Text == Strings.Escolha_o_equipamento)
                {
                    if (comboboxSerial.Text == "")
                    {
                        if (txtSenhaDownload.Text == "")
                        {
                            // With the placeholder type, no port and no password there is nothing
                            // to store, so only a notice is shown.
                            System.Windows.Forms.MessageBox.Show(this, Strings.Nao_ha_informacoes_a_salvarPT, Strings.Erro, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            if (System.Windows.Forms.MessageBox.Show(this, Strings.Deseja_salvar_a_senha_de_downloadIN, Strings.SalvarIN, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                ArrayList[] vals = ExtrairFuncoesStrings();
                                String equipamento = comboboxEqtos.Text;
                                String porta = comboboxSerial.Text.ToString();
                                String senha = txtSenhaDownload.Text;
                                xmlConnection.Salvar_Xml(equipamento, vals, porta, senha);
                            }
                        }
                    }
                    else
                    {
                        if (System.Windows.Forms.MessageBox.Show(this, Strings.Deseja_salvar_a_porta_serialIN, Strings.SalvarIN, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ArrayList[] vals = ExtrairFuncoesStrings();
                            String equipamento = comboboxEqtos.Text;
                            String porta = comboboxSerial.Text.ToString();
                            String senha = txtSenhaDownload.Text;
                            xmlConnection.Salvar_Xml(equipamento, vals, porta, senha);
                        }
                    }
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show(this, String.Format(Strings.Deseja_salvar_as_informacoes_para_XIN, comboboxEqtos.Text), Strings.SalvarIN, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ArrayList[] vals = ExtrairFuncoesStrings();
                        String equipamento = comboboxEqtos.Text;
                        String porta = comboboxSerial.Text.ToString();
                        String senha = txtSenhaDownload.Text;
                        xmlConnection.Salvar_Xml(equipamento, vals, porta, senha);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while extracting or writing is reported here, and the form keeps its
                // current values.
                System.Windows.Forms.MessageBox.Show(this, Strings.Falha_ao_salvar_arquivoDP + " \n" + ex.Message, Strings.Erro, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Evento do botão programar.
        private void btn_programar_Click(object sender, EventArgs e)
        {
            // The button's text picks the action; inputs are checked in the order type, address,
            // port, password, and the first missing one stops with a warning.
            if (btn_programar.Text == Strings.Programar)
            {
                try
                {
                    //Obtem o tipo do equipamento.
                    String equipamento = comboboxEqtos.Text;
                    if (equipamento != "")
                    {
                        //Obtem endereco do barramento
                        int endereco;
                        // A non-integer address becomes the localized Endereco_invalido error,
                        // which the catch below shows.
                        try { endereco = Convert.ToInt32(txtEnderecoEqto.Text); }
                        catch { throw new Exception(Strings.Endereco_invalido); }
                        //Obtem a porta serial.
                        String porta = comboboxSerial.Text;
                        if (porta != "")
                        {
                            //Obtem a senha de Download.
                            String senhaDownload = txtSenhaDownload.Text;
                            if (senhaDownload != "")
                            {
                                // Values are converted before the button switches to Cancelar, so
                                // a bad hex value fails while the window is still idle.
                                ArrayList[] vetorValores = ExtrairFuncoesValores();
                                // Cancelar is set before programar so that a failed connection is
                                // undone by the catch below.
                                btn_programar.Text = Strings.Cancelar;
                                comboboxEqtos.Enabled = false;
                                programar(endereco, porta, senhaDownload, vetorValores[0], vetorValores[1]);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(this, Strings.Por_favor_insira_a_senha_de_downloadPT, Strings.Erro, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, Strings.Por_favor_selecione_uma_porta_serialPT, Strings.Erro, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, Strings.Por_favor_selecione_um_tipo_de_equipamentoPT, Strings.Erro, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception e_)
                {
                    btn_programar.Text = Strings.Programar;
                    comboboxEqtos.Enabled = true;
                    prgStatus.Style = ProgressBarStyle.Continuous;
                    System.Windows.Forms.MessageBox.Show(this, e_.Message, Strings.Erro, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (btn_programar.Text == Strings.Cancelar)
            {
                // Cancel: the button text changes to Programar first, so any progress reply still
                // being handled no longer matches the running state; the link is then closed and
                // its thread stopped.
                btn_programar.Enabled = false;
                btn_programar.Text = Strings.Programar;
                if (Comunicador != null)
                {
                    if (Comunicador.IsConnected())
                    {
                        Comunicador.Disconnect();
                    }
                    Comunicador.Kill();
                }
                btn_programar.Enabled = true;
                comboboxEqtos.Enabled = true;
                prgStatus.Style = ProgressBarStyle.Continuous;
                prgStatus.Value = 0;
            }

        }

        //Evento do comboBox dos Equipamentos
        private void comboboxEqtos_SelectedIndexChanged(Object comboEqtos, EventArgs argumentosEvento)
        {
            // obtém o comboBox que originou o evento.
            ComboBox comboBoxtipoEqto = (ComboBox)comboEqtos;
            
            // pega a seleção atual.
            String escolhaEquipamento = comboBoxtipoEqto.Text;
            // With no selection the body is cleared and the button is left reading Cancelar, so
            // the next click takes the cancel path.
            if (escolhaEquipamento != "")
            {
                btn_programar.Text = Strings.Programar;
                // Each change of type replaces the address box with that type's default address.
                txtEnderecoEqto.Text = gerFuncoes.ConsultaEnderecoPadrao(escolhaEquipamento);
                DataTable dadosEquipamento = gerFuncoes.getlistFunctions(escolhaEquipamento);
                // The old groups are removed before the new rows are read, so only the current
                // type's functions are extracted later.
                panelBody.Controls.Clear();
                foreach (DataRow row in dadosEquipamento.Rows)
                {
                    // Nothing here adds the group to panelBody; the panel is passed to the
                    // GroupFunc constructor together with the position taken from _TOP and _LEFT.
                    GroupFunc grupo = new GroupFunc(Convert.ToInt32(row["ID_FUNCAO"]), Convert.ToInt32(row["TIPO"]), Convert.ToInt32(row["TAMANHO"]), Convert.ToInt32(row["CONTAINER"]), row["CAPTION"].ToString(), Convert.ToInt32(row["NUM_OPT"]),
                        row["OPT_NOMES"].ToString(), Convert.ToInt32(row["OFFSET"]), row["VALOR_DEFAULT"].ToString(), Convert.ToInt32(row["_TOP"]), Convert.ToInt32(row["_LEFT"]), panelBody);

                    // Defaults are loaded first, so PreencheValores below can override them with
                    // saved values.
                    grupo.LoadDefault();
                }
                DataSet dataSet = xmlConnection.getEquipamentos;
                // The saved table for a type is its name with spaces changed to underscores; for
                // example "Modelo A" is looked up as "Modelo_A".
                String TabelaTratada = comboboxEqtos.Text.Replace(' ', '_');
                if (dataSet.Tables.Contains(TabelaTratada))
                {
                    PreencheValores(dataSet.Tables[TabelaTratada]);
                }
            }
            else
            {
                btn_programar.Text = Strings.Cancelar;
                panelBody.Controls.Clear();
            }

        }
        /// <summary>
        /// Stops any link before the window closes, then stores the selected index and the current
        /// language for the next run.
        /// </summary>
        private void TelaPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {

            // The link is closed and its thread stopped before the window goes away, in the same
            // order as the cancel path.
            if (Comunicador != null)
            {
                if (Comunicador.IsConnected())
                {
                    Comunicador.Disconnect();
                }
                Comunicador.Kill();
            }

            // Saves SelectedIndex, which is -1 when nothing is selected, and the current language;
            // the constructor reads both back on the next run.
            xmlConnection.Salvar_ultimo(comboboxEqtos.SelectedIndex, (int)Strings.linguagem);
        }

        #endregion
    }
}
