using System;
using System.Windows.Forms;

namespace SyraLix.Comunicacao
{
    /// <summary>
    /// One received event. cliente, codigo, particao and zona are plain ints with no range check in
    /// this type.
    /// </summary>
    struct Evento
    {
        public DateTime data;
        public int cliente, codigo, particao, zona;
    }

    /// <summary>
    /// Per-channel state of one communication medium. The meaning of each int value is decided by
    /// the code that fills it.
    /// </summary>
    struct Meio
    {
        public int estado;
        public int tipo;
        public int etapa_conexao;
        public int sinal;
    }

    /// <summary>
    /// Describes one peripheral. serial is a string and is null when the struct is
    /// default-constructed.
    /// </summary>
    struct Periferico
    {
        public int periferico;
        public int erro;
        public int modelo;
        public int versao_hw;
        public int versao_sw;
        public string serial;
    }

    struct Saida
    {
        public int estado;
        public int tempo;
        public int tensao;
    }

    /// <summary>
    /// codigo is the text form and senha the numeric form. erro carries the result of the
    /// operation.
    /// </summary>
    struct Senha
    {
        public string codigo;
        public int erro;
        public int senha;
    }

    /// <summary>
    /// Timing values are in milliseconds. VERSAO sits in the same enum but is not a time. Cast to
    /// int before use.
    /// </summary>
    enum MODEM
    {
        VERSAO = 32,
        /// <summary>
        /// A 200 ms polling step. Dividing a timeout in this unit by it gives a tick count, for
        /// example 60000 / 200 = 300 ticks.
        /// </summary>
        TICK_SLEEP = 200, //tick de 200 milisegundos
        START_RX_TIME = 5000, //tempo de 5 segundos sem nada na serial encerram a recepção do buffer
        SILENT_TIME = 5000, //tempo antes de tentar mandar comandos na serial logo apos um log
    }

    /// <summary>
    /// All values are milliseconds. ANSWER_BUS, at 60000, is longer than BUS_PACK, at 50000, so the
    /// modem gives up on a bus command before the tool does.
    /// </summary>
    enum TIMEOUT
    {
        ANSWER_PACK = 60000, // tempo que espera a resposta de um comando
        PACK = 60000, //tempo em que espera uma resposta do equipamento remoto
        PAUSA_TX = 200, //tempo de espera entre buffers no devolvidos
        ANSWER_BUS = 60000, //tempo que espera a resposta de um comando de barramento
        BUS_PACK = 50000, //tempo limite para o modem considerar o comando como abortado
        /// <summary>
        /// 65530 fits just under the 16-bit unsigned limit of 65535.
        /// </summary>
        GETSTATUS = 65530

    }

    /// <summary>
    /// Byte offsets within a buffer. The length occupies offsets 0 and 1, ID_ISEP occupies 2
    /// through 5, and data starts at 6. Changing one offset shifts every field after it.
    /// </summary>
    enum BUFPOS
    {
        TAMANHO = 0,
        ID_ISEP = 2,
        DADO = 6
    }

    /// <summary>
    /// Limits reported by a communicator through getResources. maxBufTx and maxBufRx bound the
    /// buffer sizes in each direction.
    /// </summary>
    struct ComResources
    {
        public int maxBufTx, maxBufRx, version;
        public string protocol;
    }

    /// <summary>
    /// Common contract for a connection to equipment. Results come back through callbacks
    /// registered with the set methods, so register them before calling Execute.
    /// </summary>
    interface Comunicador
    {
        bool IsConnected();
        bool Connect();
        bool Disconnect();
        /// <summary>
        /// Returns an int status. The reply bytes arrive separately through the RetExecute
        /// callback.
        /// </summary>
        int Execute(byte[] comando);
        void setRetExecute(RetExecute funcao);
        void setDebugWin(DebugFunc funcao);
        void setCurrentStatus(CurrentStatus viewer);
        /// <summary>
        /// Filled through ref. The caller supplies the struct and reads it back afterwards.
        /// </summary>
        void getResources(ref ComResources r);
        int getLastError();
        void Kill();
    }

    delegate void Alert(Object parm);

    delegate void RetExecute(byte[] resposta);
    delegate void DebugFunc(string desc, byte[] resposta);
    /// <summary>
    /// porcentagem is a progress value. isError marks msg as an error rather than progress.
    /// </summary>
    delegate void CurrentStatus(int porcentagem, string msg, bool isError);

    /// <summary>
    /// Offsets within a packet: version byte first, then the packet id, then the data.
    /// </summary>
    enum PARIL
    {
        VERSAO = 0,
        PK_ID = 1,
        DADOS = 2
    }

    /// <summary>
    /// Kinds of result. The order defines the underlying values from 0 upward, so insert new
    /// members only at the end.
    /// </summary>
    enum RETCONST
    {
        erro,
        info,
        status,
        retexec,
        perifericos,
        eventos,
        leitura_prog,
        programacao,
        carregar_senha,
        gravar_senha,
        relogio,
        cmd_err
    }

    /// <summary>
    /// The order also sets the values here. MSG_NOT is 0 and is therefore the default for a new
    /// StatusInform.
    /// </summary>
    enum MsgType
    {
        MSG_NOT,
        MSG_INFORMATION,
        MSG_WARNING,
        MSG_ERROR,
        MSG_TASK,
        MSG_PROGRESS
    }

    /// <summary>
    /// value is read according to msg_type, for example as a percentage when the type is
    /// MSG_PROGRESS.
    /// </summary>
    struct StatusInform
    {
        public MsgType msg_type;
        public int value;
        public string msg;
    }
}
