using System;
using System.Drawing;
using System.Windows.Forms;
using SyraLix.Properties;

namespace SyraLix.GUI
{
    /// <summary>
    /// One parameter row of gerFuncoes.getlistFunctions on screen: a group captioned with CAPTION
    /// that holds the editor for its CONTAINER and TIPO. Values go in and out as the text that
    /// TelaPrincipal programs and saves in the XML.
    /// </summary>
    class GroupFunc : GroupBox
    {
        private int ID_FUNCAO;
        private int TIPO;
        private int TAMANHO;
        private int CONTAINER;
        private string VALOR_DEFAULT;

        private TextBox txtValor;
        private CheckBox[] chkOpcoes;
        private ComboBox cmbOpcoes;

        /// <summary>
        /// The rows keep the horizontal position in _TOP and the vertical one in _LEFT, so the
        /// group sits at (_TOP, _LEFT). It adds itself to panel.
        /// </summary>
        public GroupFunc(int ID_FUNCAO, int TIPO, int TAMANHO, int CONTAINER, string CAPTION, int NUM_OPT,
                         string OPT_NOMES, int OFFSET, string VALOR_DEFAULT, int _TOP, int _LEFT, Panel panel)
        {
            this.ID_FUNCAO = ID_FUNCAO;
            this.TIPO = TIPO;
            this.TAMANHO = TAMANHO;
            this.CONTAINER = CONTAINER;
            this.VALOR_DEFAULT = VALOR_DEFAULT;

            Text = CAPTION;
            Location = new Point(_TOP, _LEFT);
            Size = new Size(380, 50);

            string[] opcoes = OPT_NOMES.Split('\n');
            switch (CONTAINER)
            {
                // Uma caixa de selecao por opcao, uma abaixo da outra.
                case 3:
                    chkOpcoes = new CheckBox[NUM_OPT];
                    for (int i = 0; i < NUM_OPT; i++)
                    {
                        chkOpcoes[i] = new CheckBox();
                        chkOpcoes[i].Text = opcoes[i].Trim();
                        chkOpcoes[i].Location = new Point(10, 20 + i * 20);
                        chkOpcoes[i].Size = new Size(360, 20);
                        Controls.Add(chkOpcoes[i]);
                    }
                    Height = 25 + NUM_OPT * 20;
                    break;

                // Lista de opcoes, uma por linha de OPT_NOMES.
                case 1:
                    cmbOpcoes = new ComboBox();
                    cmbOpcoes.DropDownStyle = ComboBoxStyle.DropDownList;
                    for (int i = 0; i < NUM_OPT; i++)
                    {
                        cmbOpcoes.Items.Add(opcoes[i].Trim());
                    }
                    cmbOpcoes.Location = new Point(10, 20);
                    cmbOpcoes.Size = new Size(360, 20);
                    Controls.Add(cmbOpcoes);
                    break;

                case 4:
                    txtValor = new TextBox();
                    txtValor.Location = new Point(10, 20);
                    txtValor.Size = new Size(360, 20);
                    // Um endereco IP de TAMANHO bytes e digitado com pontos, ex. 255.255.255.0.
                    txtValor.MaxLength = (TIPO == 2) ? TAMANHO * 4 - 1 : TAMANHO;
                    if (TIPO == 1)
                    {
                        txtValor.KeyPress += new KeyPressEventHandler(txtValor_KeyPress);
                    }
                    Controls.Add(txtValor);
                    break;

                default:
                    Label lblErro = new Label();
                    lblErro.Text = Strings.Impossivel_gerar_este_CampoEX;
                    lblErro.Location = new Point(10, 20);
                    lblErro.Size = new Size(360, 20);
                    Controls.Add(lblErro);
                    break;
            }

            panel.Controls.Add(this);
        }

        public int ID_funcao
        {
            get { return ID_FUNCAO; }
        }

        /// <summary>
        /// Text parameters are sent as characters; every other one as hex digits.
        /// </summary>
        public bool isString()
        {
            return TIPO == 4;
        }

        public void LoadDefault()
        {
            setVal(VALOR_DEFAULT);
        }

        /// <summary>
        /// Options give their bit mask (first option = lowest bit) or the chosen index in hex, an
        /// IP address its bytes in hex ("10.1.1.9" gives "0A010109"), any other text box its text.
        /// </summary>
        public string getVal()
        {
            switch (CONTAINER)
            {
                case 3:
                    long mascara = 0;
                    for (int i = 0; i < chkOpcoes.Length; i++)
                    {
                        if (chkOpcoes[i].Checked)
                            mascara |= 1L << i;
                    }
                    return mascara.ToString("X" + (TAMANHO * 2));
                case 1:
                    return cmbOpcoes.SelectedIndex.ToString("X" + TAMANHO);
                case 4:
                    if (TIPO != 2)
                        return txtValor.Text;
                    string[] partes = txtValor.Text.Split('.');
                    string hex = "";
                    for (int i = 0; i < TAMANHO; i++)
                    {
                        byte parte;
                        if (partes.Length != TAMANHO || !Byte.TryParse(partes[i], out parte))
                            throw new Exception(String.Format(Strings.X_nao_e_uma_entrada_validaPT_Especifique_um_valor_entre_1_e_255PT, txtValor.Text));
                        hex += parte.ToString("X2");
                    }
                    return hex;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Takes what getVal gives, and the VALOR_DEFAULT forms of gerFuncoes ("0" is 0.0.0.0).
        /// </summary>
        public void setVal(string valor)
        {
            switch (CONTAINER)
            {
                case 3:
                    long mascara = Convert.ToInt64(valor, 16);
                    for (int i = 0; i < chkOpcoes.Length; i++)
                    {
                        chkOpcoes[i].Checked = ((mascara >> i) & 1) != 0;
                    }
                    break;
                case 1:
                    cmbOpcoes.SelectedIndex = Convert.ToInt32(valor, 16);
                    break;
                case 4:
                    if (TIPO != 2)
                    {
                        txtValor.Text = valor;
                        break;
                    }
                    string hex = valor.PadLeft(TAMANHO * 2, '0');
                    string[] partes = new string[TAMANHO];
                    for (int i = 0; i < TAMANHO; i++)
                    {
                        partes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16).ToString();
                    }
                    txtValor.Text = String.Join(".", partes);
                    break;
            }
        }

        //Aceita apenas digitos hexadecimais (e teclas de controle, como o backspace).
        private void txtValor_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !Char.IsControl(e.KeyChar) && !Uri.IsHexDigit(e.KeyChar);
        }
    }
}
