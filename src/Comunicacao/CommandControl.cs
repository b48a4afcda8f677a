using System;
using System.Collections;
using SyraLix.Properties;

namespace SyraLix.Comunicacao
{
    /// <summary>
    /// Commands over a Comunicador. It reads the panel's information reply and writes the
    /// functions one at a time to the module at a bus address, reporting through the alert and
    /// GetLastError.
    /// </summary>
    class CommandControl
    {
        // Servico de escrita de funcao no modulo do barramento; 0 a 3 sao login, senha,
        // informacao e status.
        private const byte SERVICO_PROGRAMACAO = 4;

        private Comunicador comunicador;
        private CurrentStatus status;
        private DebugFunc debug;
        private Alert alerta;
        private StatusInform ultimoStatus;
        private string nomeEqto = "";

        //Funcoes em programacao e quantas ja foram aceitas pelo modulo
        private int endereco;
        private ArrayList funcoes;
        private ArrayList valores;
        private int numProgramadas;

        public CommandControl(int timeout, CurrentStatus status, DebugFunc debug, Alert alerta,
                              string TypeConnection, bool gravaLog, int ID_OPERADOR)
        {
            this.status = status;
            this.debug = debug;
            this.alerta = alerta;
        }

        /// <summary>
        /// The status callback is handed on here, before Connect, since ModemControl calls it
        /// unguarded.
        /// </summary>
        public void setComunicador(Comunicador comunicador)
        {
            this.comunicador = comunicador;
            comunicador.setRetExecute(new RetExecute(RetExecute));
            comunicador.setCurrentStatus(status);
            comunicador.setDebugWin(debug);
        }

        public StatusInform GetLastError()
        {
            return ultimoStatus;
        }

        public string NomeEqto()
        {
            return nomeEqto;
        }

        /// <summary>
        /// funcoes holds the function ids (int) and valores the bytes of each value (byte[]). The
        /// first is written now, each next one when the panel has answered the one before.
        /// </summary>
        public void programar(int endereco, ArrayList funcoes, ArrayList valores)
        {
            this.endereco = endereco;
            this.funcoes = funcoes;
            this.valores = valores;
            numProgramadas = 0;
            EnviaFuncao();
        }

        // Bloco [tamanho, servico, endereco, funcao (byte baixo, byte alto), valor...]
        private void EnviaFuncao()
        {
            int funcao = (int)funcoes[numProgramadas];
            byte[] valor = (byte[])valores[numProgramadas];
            byte[] comando = new byte[(int)BUFPOS.DADO + 5 + valor.Length];

            comando[(int)BUFPOS.TAMANHO] = (byte)(comando.Length >> 8);
            comando[(int)BUFPOS.TAMANHO + 1] = (byte)(comando.Length & 0xFF);
            comando[(int)BUFPOS.DADO] = (byte)(valor.Length + 3);
            comando[(int)BUFPOS.DADO + 1] = SERVICO_PROGRAMACAO;
            comando[(int)BUFPOS.DADO + 2] = (byte)endereco;
            comando[(int)BUFPOS.DADO + 3] = (byte)(funcao & 0xFF);
            comando[(int)BUFPOS.DADO + 4] = (byte)(funcao >> 8);
            valor.CopyTo(comando, (int)BUFPOS.DADO + 5);
            comunicador.Execute(comando);
        }

        /// <summary>
        /// Reads each service block of a reply: [length, service, data...], with a second length
        /// byte after the service byte when the service is over 10.
        /// </summary>
        private void RetExecute(byte[] resposta)
        {
            int tamanho = (resposta[(int)BUFPOS.TAMANHO] << 8) + resposta[(int)BUFPOS.TAMANHO + 1];
            int i = (int)BUFPOS.DADO;
            while (i + 1 < tamanho)
            {
                int servico = resposta[i + 1];
                int tam_dados = resposta[i];
                int dados = i + 2;
                if (servico > 10)
                {
                    tam_dados += resposta[i + 2] * 256;
                    dados++;
                }

                if (servico == 2)
                {
                    nomeEqto = System.Text.Encoding.ASCII.GetString(resposta, dados, tam_dados);
                    ultimoStatus.msg_type = MsgType.MSG_INFORMATION;
                    ultimoStatus.msg = nomeEqto;
                    alerta(RETCONST.info);
                }
                else if (servico == SERVICO_PROGRAMACAO)
                {
                    // Resposta [endereco, funcao (byte baixo, byte alto), resultado]; 0 e sucesso.
                    if (resposta[dados + 3] == 0)
                    {
                        numProgramadas++;
                        ultimoStatus.msg_type = MsgType.MSG_PROGRESS;
                        // TelaPrincipal le as tres primeiras posicoes como o numero de funcoes ja
                        // programadas, ex. "007/020 - ".
                        ultimoStatus.msg = numProgramadas.ToString("000") + "/" + funcoes.Count.ToString("000") + " - " + Strings.Comando_executado_com_sucesso;
                        alerta(RETCONST.programacao);
                        if (numProgramadas < funcoes.Count)
                            EnviaFuncao();
                    }
                    else
                    {
                        ultimoStatus.msg_type = MsgType.MSG_ERROR;
                        ultimoStatus.msg = String.Format(Strings.Funcao_X_nao_pode_ser_programadaEX, resposta[dados + 1] + resposta[dados + 2] * 256);
                        alerta(RETCONST.cmd_err);
                    }
                }
                else
                {
                    alerta(Strings.Recepcao_de_SERVICO_nao_suportado);
                }

                i = dados + tam_dados;
            }
        }
    }
}
