using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SyraLix.Comunicacao;
using SyraLix.Gerenciadores;
using SyraLix.GUI;
using SyraLix.Properties;
using SyraLix.UI;
using Xunit;

// Strings.linguagem e o XML sao compartilhados por todos os testes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyraLix.Tests
{
    /// <summary>
    /// The main window's jobs, through TelaPrincipal as Program builds it. HOME is a test folder
    /// (SyraLix.Tests.runsettings), emptied before each test.
    /// </summary>
    public class TelaPrincipalTests
    {
        public TelaPrincipalTests()
        {
            // Saved settings would leak between tests, so the XML in the test HOME is deleted
            // first.
            string pasta = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Directory.CreateDirectory(pasta);
            File.Delete(Path.Combine(pasta, "ProgramacaoSyraLix.xml"));
            Strings.linguagem = Strings.LINGUAGEM.PTBR;
        }

        internal static T Campo<T>(object obj, string nome)
        {
            // Private fields are found by name at run time; renaming one breaks these tests only
            // when they run.
            return (T)obj.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        internal static object Chama(object obj, string nome, params object[] args)
        {
            try
            {
                return obj.GetType().GetMethod(nome, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
            }
            catch (TargetInvocationException e)
            {
                // The inner exception is rethrown so Assert.Throws sees the handler's own
                // exception type.
                throw e.InnerException;
            }
        }

        private static GroupFunc Grupo(TelaPrincipal tela, int funcao)
        {
            // Single requires exactly one group per function ID.
            return Campo<Panel>(tela, "panelBody").Controls.OfType<GroupFunc>().Single(g => g.ID_funcao == funcao);
        }

        [Fact]
        public void Inicio_mostra_modelos_portas_e_botoes()
        {
            TelaPrincipal tela = new TelaPrincipal();

            // Other tests pick models by index (0, 2, 5), so this order matters.
            Assert.Equal(new[] { "EVVEREX GPRS IP +", "EVVEREX GPRS IP", "EVVEREX IP", "EVVEREX GPRS", "VW16Z ETH", "VW16Z GPRS" },
                Campo<ComboBox>(tela, "comboboxEqtos").Items.Cast<string>());
            Assert.Equal(new[] { "COM1" }, Campo<ComboBox>(tela, "comboboxSerial").Items.Cast<string>());
            Assert.Equal("Programar", Campo<Button>(tela, "btn_programar").Text);
            Assert.Equal("Padrão", Campo<Button>(tela, "btn_default").Text);
            Assert.Equal("Salvar", Campo<Button>(tela, "btn_salvar").Text);
            // With no model chosen the body stays empty.
            Assert.Empty(Campo<Panel>(tela, "panelBody").Controls);
        }

        [Fact]
        public void Escolher_modelo_monta_um_grupo_por_funcao_com_os_defaults()
        {
            TelaPrincipal tela = new TelaPrincipal();
            Campo<ComboBox>(tela, "comboboxEqtos").SelectedIndex = 0;

            Assert.Equal("48", Campo<TextBox>(tela, "txtEnderecoEqto").Text);
            Assert.Equal(new gerFuncoes().getlistFunctions("EVVEREX GPRS IP +").Rows.Count, Campo<Panel>(tela, "panelBody").Controls.OfType<GroupFunc>().Count());
            // Duas colunas: x vem de _TOP e y de _LEFT.
            Assert.Equal(new System.Drawing.Point(410, 20), Grupo(tela, 2).Location);
            // Function 51 lands in the left column, further down.
            Assert.Equal(new System.Drawing.Point(10, 380), Grupo(tela, 51).Location);
            Assert.Equal("0A010109", Grupo(tela, 51).getVal());
            Assert.Equal("FF", Grupo(tela, 9).getVal());
            Assert.Equal("00", Grupo(tela, 501).getVal());
            Assert.Equal("www.monitoring.example", Grupo(tela, 29).getVal());
        }

        [Fact]
        public void Bandeira_troca_o_idioma_dos_textos_e_do_painel()
        {
            TelaPrincipal tela = new TelaPrincipal();
            Campo<ComboBox>(tela, "comboboxEqtos").SelectedIndex = 5;
            string captionPT = Grupo(tela, 21).Text;

            // Handlers are called directly with a null sender, skipping the picture boxes.
            Chama(tela, "picEspanhol_Click", null, EventArgs.Empty);
            Assert.Equal("Tipo del equipamiento:", Campo<Label>(tela, "lblEqtos").Text);
            Assert.Equal("Estándar", Campo<Button>(tela, "btn_default").Text);
            // After the switch, group captions are read again from Strings.
            Assert.Equal(Strings.Servidor_de_DNS_Primario, Grupo(tela, 21).Text);
            Assert.NotEqual(captionPT, Grupo(tela, 21).Text);

            Chama(tela, "picPortugues_Click", null, EventArgs.Empty);
            Assert.Equal("Tipo de equipamento:", Campo<Label>(tela, "lblEqtos").Text);
            Assert.Equal(captionPT, Grupo(tela, 21).Text);
        }

        [Fact]
        public void Padrao_volta_cada_parametro_ao_default()
        {
            TelaPrincipal tela = new TelaPrincipal();
            Campo<ComboBox>(tela, "comboboxEqtos").SelectedIndex = 0;
            Grupo(tela, 21).setVal("0A01011E");
            Grupo(tela, 9).setVal("01");
            Grupo(tela, 501).setVal("03");

            Chama(tela, "btn_default_Click", null, EventArgs.Empty);

            Assert.Equal("00000000", Grupo(tela, 21).getVal());
            Assert.Equal("FF", Grupo(tela, 9).getVal());
            Assert.Equal("00", Grupo(tela, 501).getVal());
        }

        [Fact]
        public void Salvar_grava_no_xml_e_volta_no_proximo_inicio_e_recusa_ip_invalido()
        {
            TelaPrincipal tela = new TelaPrincipal();
            Campo<ComboBox>(tela, "comboboxEqtos").SelectedIndex = 5;
            Campo<ComboBox>(tela, "comboboxSerial").Text = "COM1";
            Campo<TextBox>(tela, "txtSenhaDownload").Text = "1234";
            Grupo(tela, 21).setVal("0A01011E");
            Grupo(tela, 42).setVal("apn.exemplo");

            // O que btn_salvar_Click faz depois da confirmacao.
            ArrayList[] vals = (ArrayList[])Chama(tela, "ExtrairFuncoesStrings");
            // Calls the save directly, skipping the confirmation dialog.
            Campo<XmlConnection>(tela, "xmlConnection").Salvar_Xml("VW16Z GPRS", vals, "COM1", "1234");

            // The invalid IP comes after the save, so the file still holds 10.1.1.30.
            Grupo(tela, 21).Controls[0].Text = "10.1.1.300";
            Exception erro = Assert.Throws<Exception>(() => Chama(tela, "ExtrairFuncoesStrings"));
            Assert.Contains("10.1.1.300", erro.Message);

            // A new window reads the XML when built: port and password at once, function values
            // only when the model is chosen.
            TelaPrincipal nova = new TelaPrincipal();
            Assert.Equal("COM1", Campo<ComboBox>(nova, "comboboxSerial").Text);
            Assert.Equal("1234", Campo<TextBox>(nova, "txtSenhaDownload").Text);
            Campo<ComboBox>(nova, "comboboxEqtos").SelectedIndex = 5;
            // 0A01011E, saved above, shows as 10.1.1.30.
            Assert.Equal("10.1.1.30", Grupo(nova, 21).Controls[0].Text);
            Assert.Equal("apn.exemplo", Grupo(nova, 42).getVal());
        }

        [Fact]
        public void Xml_ilegivel_fica_como_esta_ao_iniciar_salvar_e_fechar()
        {
            string arquivo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ProgramacaoSyraLix.xml");
            // Truncated XML with unclosed tags, so it cannot be parsed.
            string cortado = "<Equipamentos><VW16Z_GPRS><funcao>21</funcao><valor>0A01011E</valor></VW16Z_GPRS><Serial>";
            File.WriteAllText(arquivo, cortado);

            TelaPrincipal tela = new TelaPrincipal();
            // Starting up leaves the unreadable file as it is, saving throws, and closing does not
            // overwrite it.
            Assert.Equal(cortado, File.ReadAllText(arquivo));
            Campo<ComboBox>(tela, "comboboxEqtos").SelectedIndex = 5;
            ArrayList[] vals = (ArrayList[])Chama(tela, "ExtrairFuncoesStrings");
            Assert.ThrowsAny<Exception>(() => Campo<XmlConnection>(tela, "xmlConnection").Salvar_Xml("VW16Z GPRS", vals, "COM1", "1234"));
            Chama(tela, "TelaPrincipal_FormClosing", null, null);
            Assert.Equal(cortado, File.ReadAllText(arquivo));
        }

        [Fact]
        public void Programar_e_Cancelar_param_o_enlace_e_voltam_a_Programar()
        {
            TelaPrincipal tela = new TelaPrincipal();
            Campo<ComboBox>(tela, "comboboxEqtos").SelectedIndex = 5;
            Campo<ComboBox>(tela, "comboboxSerial").Text = "COM1";
            Campo<TextBox>(tela, "txtSenhaDownload").Text = "1234";

            // The first click starts the link, turning the button into Cancelar and locking the
            // model list; the second click stops it.
            Chama(tela, "btn_programar_Click", null, EventArgs.Empty);
            Assert.Equal("Cancelar", Campo<Button>(tela, "btn_programar").Text);
            Assert.False(Campo<ComboBox>(tela, "comboboxEqtos").Enabled);

            Chama(tela, "btn_programar_Click", null, EventArgs.Empty);
            Assert.Equal("Programar", Campo<Button>(tela, "btn_programar").Text);
            Assert.True(Campo<ComboBox>(tela, "comboboxEqtos").Enabled);
            Assert.True(Campo<ModemControl>(tela, "modemControl").Stopped);
        }

        [Fact]
        public void Nova_conexao_para_a_thread_do_enlace_anterior()
        {
            TelaPrincipal tela = new TelaPrincipal();
            // Uma porta que nao abre: o enlace cai sozinho, sem Cancelar.
            tela.Connect("COM7", new byte[] { 0x12, 0x34 });
            ModemControl anterior = Campo<ModemControl>(tela, "modemControl");
            try
            {
                // A second Connect on the same window must stop the previous link's thread.
                tela.Connect("COM7", new byte[] { 0x12, 0x34 });
                Assert.True(anterior.Stopped);
            }
            finally
            {
                // Both links are killed, so no thread outlives the test.
                anterior.Kill();
                Campo<ModemControl>(tela, "modemControl").Kill();
            }
        }

        [Fact]
        public void Fechar_guarda_modelo_e_idioma_para_o_proximo_inicio()
        {
            TelaPrincipal tela = new TelaPrincipal();
            Campo<ComboBox>(tela, "comboboxEqtos").SelectedIndex = 2;
            Chama(tela, "picEspanhol_Click", null, EventArgs.Empty);

            Chama(tela, "TelaPrincipal_FormClosing", null, null);
            // Language is reset so the next assertion shows ES came back from the file.
            Strings.linguagem = Strings.LINGUAGEM.PTBR;

            TelaPrincipal nova = new TelaPrincipal();
            Assert.Equal(Strings.LINGUAGEM.ES, Strings.linguagem);
            Assert.Equal("Tipo del equipamiento:", Campo<Label>(nova, "lblEqtos").Text);
            Assert.Equal(2, Campo<ComboBox>(nova, "comboboxEqtos").SelectedIndex);
            // Here the body holds only groups, so its control count equals the model's function
            // rows.
            Assert.Equal(new gerFuncoes().getlistFunctions("EVVEREX IP").Rows.Count, Campo<Panel>(nova, "panelBody").Controls.Count);
        }
    }
}
