using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SyraLix.Comunicacao;
using SyraLix.Properties;
using Xunit;

namespace SyraLix.Tests
{
    /// <summary>
    /// Programming over the serial link: ModemControl and CommandControl joined as
    /// TelaPrincipal.Connect joins them, against the stand-in panel on COM1 (password 1234).
    /// </summary>
    public class ProgramacaoTests : IDisposable
    {
        private ModemControl modem;
        private CommandControl comando;
        // Cada alerta com o ultimo status do CommandControl naquele momento.
        private BlockingCollection<KeyValuePair<object, StatusInform>> alertas = new BlockingCollection<KeyValuePair<object, StatusInform>>();
        /// <summary>
        /// Filled only by status calls flagged as errors.
        /// </summary>
        private BlockingCollection<string> erros = new BlockingCollection<string>();

        public ProgramacaoTests()
        {
            Strings.linguagem = Strings.LINGUAGEM.PTBR;
        }

        private void Conecta(string porta, byte[] senha)
        {
            modem = new ModemControl(porta, new[] { "START\r" }, new[] { "OK" }, new[] { 3000 }, 57600);
            modem.setConnectionInfo(senha);
            // setComunicador must come before Connect so the modem holds the reply and status
            // callbacks; no debug window is given.
            comando = new CommandControl(0, new CurrentStatus(Status), null, new Alert(Alerta), "SERIAL", false, 0);
            comando.setComunicador(modem);
            modem.Connect();
        }

        private void Status(int porcentagem, string msg, bool isError)
        {
            if (isError)
                erros.Add(msg);
        }

        private void Alerta(object parm)
        {
            alertas.Add(new KeyValuePair<object, StatusInform>(parm, comando.GetLastError()));
        }

        private KeyValuePair<object, StatusInform> Proximo()
        {
            KeyValuePair<object, StatusInform> alerta;
            // Waits at most ten seconds so a missing reply fails the test instead of hanging it.
            Assert.True(alertas.TryTake(out alerta, 10000));
            return alerta;
        }

        private string ProximoErro(int ms)
        {
            string erro;
            Assert.True(erros.TryTake(out erro, ms));
            return erro;
        }

        public void Dispose()
        {
            if (modem != null)
                modem.Kill();
        }

        [Fact]
        public void Programa_cada_funcao_no_modulo_e_informa_o_progresso()
        {
            Conecta("COM1", new byte[] { 0x12, 0x34 });
            Assert.Equal(RETCONST.info, Proximo().Key);
            Assert.Equal("VW16Z", comando.NomeEqto());

            ArrayList funcoes = new ArrayList { 1, 29, 501 };
            // Bytes que o HDLC precisa escapar (0x7E, 0x7D, abaixo de 0x20) vao e voltam intactos.
            ArrayList valores = new ArrayList { new byte[] { 0x01, 0x00, 0x7E, 0x7D }, new byte[] { 0x61, 0x62, 0x00 }, new byte[] { 0x03 } };
            comando.programar(48, funcoes, valores);

            for (int i = 1; i <= 3; i++)
            {
                KeyValuePair<object, StatusInform> alerta = Proximo();
                Assert.Equal(RETCONST.programacao, alerta.Key);
                Assert.Equal(MsgType.MSG_PROGRESS, alerta.Value.msg_type);
                Assert.Equal(String.Format("{0:000}/003 - {1}", i, Strings.Comando_executado_com_sucesso), alerta.Value.msg);
            }
            Dictionary<int, byte[]> gravados = modem.serial.central.modulos[48];
            Assert.Equal(new[] { 1, 29, 501 }, gravados.Keys.OrderBy(f => f));
            for (int i = 0; i < funcoes.Count; i++)
                Assert.Equal((byte[])valores[i], gravados[(int)funcoes[i]]);
        }

        [Fact]
        public void Endereco_sem_modulo_da_erro_na_funcao_e_para()
        {
            Conecta("COM1", new byte[] { 0x12, 0x34 });
            Assert.Equal(RETCONST.info, Proximo().Key);

            comando.programar(5, new ArrayList { 23, 26 }, new ArrayList { new byte[] { 0 }, new byte[] { 1 } });

            KeyValuePair<object, StatusInform> alerta = Proximo();
            Assert.Equal(RETCONST.cmd_err, alerta.Key);
            Assert.Equal(MsgType.MSG_ERROR, alerta.Value.msg_type);
            Assert.Equal(String.Format(Strings.Funcao_X_nao_pode_ser_programadaEX, 23), alerta.Value.msg);
            KeyValuePair<object, StatusInform> outro;
            // A second of silence shows function 26 was never sent.
            Assert.False(alertas.TryTake(out outro, 1000));
            Assert.All(modem.serial.central.modulos.Values, m => Assert.Empty(m));
        }

        [Fact]
        public void Senha_errada_termina_em_senha_incorreta()
        {
            Conecta("COM1", new byte[] { 0x99 });
            Assert.Equal(Strings.ErroVG_senha_incorretaPT, ProximoErro(40000));
        }

        [Fact]
        public void Porta_inexistente_nao_abre()
        {
            Conecta("COM7", new byte[] { 0x12, 0x34 });
            Assert.StartsWith(Strings.Erro_ao_abrir_a_porta_serialDP, ProximoErro(10000));
        }

        [Fact]
        public void Comando_sem_resposta_fecha_a_porta_e_falha_de_novo_na_proxima_conexao()
        {
            // O painel responde "OK" ao START, nunca "NADA": as quatro tentativas se esgotam.
            modem = new ModemControl("COM1", new[] { "START\r" }, new[] { "NADA" }, new[] { 100 }, 57600);
            BlockingCollection<string> mensagens = new BlockingCollection<string>();
            modem.setCurrentStatus((porcentagem, msg, isError) => mensagens.Add(msg));
            // The failure names the command that went unanswered.
            string falha = Strings.Erro_na_execucao_do_comandoDP + " START\r";
            string msg_recebida = null;
            for (int conexao = 0; conexao < 2; conexao++)
            {
                modem.Connect();
                DateTime limite = DateTime.Now.AddSeconds(5);
                // Other status messages are skipped until the failure, within five seconds.
                do
                    Assert.True(DateTime.Now < limite && mensagens.TryTake(out msg_recebida, 5000));
                while (msg_recebida != falha);
                // O aviso vem antes de a thread fechar a porta.
                System.Threading.Thread.Sleep(500);
            }
        }
    }
}
