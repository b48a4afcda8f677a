/*
 * Builds GroupFunc rows on a fresh Panel through Novo and checks how each CONTAINER and TIPO turns
 * what is on screen into the text getVal returns, and back through setVal. Text boxes are checked
 * for MaxLength and isString, IP rows for dotted display and hex readback, check boxes and lists
 * for their hex encoding, and an unknown CONTAINER for its warning label.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SyraLix.GUI;
using SyraLix.Properties;
using Xunit;

namespace SyraLix.Tests
{
    /// <summary>
    /// GroupFunc's value rules per CONTAINER and TIPO.
    /// </summary>
    public class GroupFuncTests
    {
        public GroupFuncTests()
        {
            // The expected messages are read from Strings, so the language is fixed before each
            // test builds them.
            Strings.linguagem = Strings.LINGUAGEM.PTBR;
        }

        /// <summary>
        /// Only TIPO, TAMANHO, CONTAINER and the options vary; the defaults give option containers
        /// one name.
        /// </summary>
        private static GroupFunc Novo(int tipo, int tamanho, int container, int numOpt = 1, string nomes = "0")
        {
            return new GroupFunc(7, tipo, tamanho, container, "Teste", numOpt, nomes, 0, "0", 10, 20, new Panel());
        }

        [Fact]
        public void Texto_hex_e_texto_limitam_a_TAMANHO_e_so_o_TIPO_4_e_string()
        {
            GroupFunc hex = Novo(1, 5, 4);
            hex.setVal("01733");
            Assert.Equal("01733", hex.getVal());
            // With CONTAINER 4 the text box is the only child, so Controls[0] is it; TIPO 1 keeps
            // MaxLength at TAMANHO.
            Assert.Equal(5, ((TextBox)hex.Controls[0]).MaxLength);
            Assert.False(hex.isString());

            GroupFunc texto = Novo(4, 30, 4);
            texto.setVal("claro.com.br");
            Assert.Equal("claro.com.br", texto.getVal());
            Assert.Equal(30, ((TextBox)texto.Controls[0]).MaxLength);
            Assert.True(texto.isString());
        }

        [Theory]
        [InlineData("0A010109", "10.1.1.9", "0A010109")]
        [InlineData("0", "0.0.0.0", "00000000")]
        [InlineData("FFFFFF00", "255.255.255.0", "FFFFFF00")]
        public void Ip_aparece_com_pontos_e_volta_em_hex(string valor, string mostrado, string lido)
        {
            // TIPO 2 with TAMANHO 4 is a four-byte address: setVal("0") pads to "00000000" and
            // shows 0.0.0.0.
            GroupFunc ip = Novo(2, 4, 4);
            ip.setVal(valor);
            Assert.Equal(mostrado, ip.Controls[0].Text);
            Assert.Equal(lido, ip.getVal());
            Assert.False(ip.isString());
        }

        [Theory]
        [InlineData("10.1.1.300")]
        [InlineData("10.1.1")]
        [InlineData("10.1.1.9.5")]
        [InlineData("a.b.c.d")]
        public void Ip_invalido_faz_getVal_lancar_a_mensagem(string digitado)
        {
            // Setting Text directly skips the key filter; 300 is not a byte, three or five parts
            // miss TAMANHO 4, and letters do not parse.
            GroupFunc ip = Novo(2, 4, 4);
            ip.Controls[0].Text = digitado;
            Exception erro = Assert.Throws<Exception>(() => ip.getVal());
            Assert.Equal(String.Format(Strings.X_nao_e_uma_entrada_validaPT_Especifique_um_valor_entre_1_e_255PT, digitado), erro.Message);
        }

        [Fact]
        public void Opcoes_marcadas_dao_a_mascara_de_bits_em_hex()
        {
            // Names are trimmed, and the empty piece after the last "\n" falls outside NUM_OPT 3.
            GroupFunc grupo = Novo(3, 1, 3, 3, " 1 Um \n 2 Dois \n 3 Tres \n");
            CheckBox[] caixas = grupo.Controls.OfType<CheckBox>().ToArray();
            Assert.Equal(new[] { "1 Um", "2 Dois", "3 Tres" }, caixas.Select(c => c.Text));

            // 0x05 sets bits 0 and 2, so the first and third boxes; then bits 0 and 1 give 3,
            // padded to two digits since TAMANHO is 1.
            grupo.setVal("05");
            Assert.Equal(new[] { true, false, true }, caixas.Select(c => c.Checked));
            caixas[1].Checked = true;
            caixas[2].Checked = false;
            Assert.Equal("03", grupo.getVal());
        }

        [Fact]
        public void Lista_da_o_indice_escolhido_em_hex_com_TAMANHO_digitos()
        {
            GroupFunc grupo = Novo(1, 2, 1, 3, " 0 - A \n 1 - B \n 2 - C");
            ComboBox lista = (ComboBox)grupo.Controls[0];
            Assert.Equal(new[] { "0 - A", "1 - B", "2 - C" }, lista.Items.Cast<string>());

            // TAMANHO 2 formats the index with "X2", so index 1 reads as "01".
            grupo.setVal("02");
            Assert.Equal(2, lista.SelectedIndex);
            lista.SelectedIndex = 1;
            Assert.Equal("01", grupo.getVal());
        }

        [Fact]
        public void Container_desconhecido_mostra_o_aviso()
        {
            // CONTAINER 9 falls to the default branch, whose label is the only child.
            Assert.Equal(Strings.Impossivel_gerar_este_CampoEX, Novo(1, 1, 9).Controls[0].Text);
        }
    }
}
