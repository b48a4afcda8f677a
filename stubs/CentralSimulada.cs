// Stand-in for the alarm panel on COM1 (see README): it answers the modem handshake, logs
// ModemControl in with its download password (hex, CENTRAL_SENHA, default 1234), reports its
// model (CENTRAL_MODELO, default VW16Z) and stores the functions written to the modules on its
// bus, printing each one on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SyraLix.Stubs
{
    public class CentralSimulada
    {
        private const byte PROTOVER = 0x10;
        private const byte SERVICO_SENHA = 1;
        private const byte SERVICO_INFORMACAO = 2;
        private const byte SERVICO_PROGRAMACAO = 4;
        // Enderecos de barramento com modulo, os que gerFuncoes da como padrao.
        private static readonly int[] ENDERECOS_MODULOS = { 1, 48 };

        private byte[] senha;
        private string modelo;
        private string comandoModem = "";
        private bool conectada;
        private List<byte> quadro;
        private bool escape;

        //Valores gravados: endereco do modulo -> funcao -> bytes do valor.
        public Dictionary<int, Dictionary<int, byte[]>> modulos = new Dictionary<int, Dictionary<int, byte[]>>();

        public CentralSimulada()
        {
            string s = Environment.GetEnvironmentVariable("CENTRAL_SENHA") ?? "1234";
            senha = new byte[s.Length / 2];
            for (int i = 0; i < senha.Length; i++)
                senha[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            modelo = Environment.GetEnvironmentVariable("CENTRAL_MODELO") ?? "VW16Z";
            foreach (int endereco in ENDERECOS_MODULOS)
                modulos[endereco] = new Dictionary<int, byte[]>();
        }

        /// <summary>
        /// Takes the bytes written on the port and gives back the panel's answer. "START\r" gets
        /// "OK\r\n" and the login request; after it the bytes are HDLC frames (0x7E flags, 0x7D
        /// escape with xor 0x20).
        /// </summary>
        public byte[] Recebe(byte[] dados, int offset, int count)
        {
            List<byte> resposta = new List<byte>();
            for (int k = offset; k < offset + count; k++)
            {
                byte c = dados[k];
                if (!conectada)
                {
                    comandoModem += (char)c;
                    if (comandoModem.EndsWith("START\r"))
                    {
                        conectada = true;
                        resposta.AddRange(Encoding.ASCII.GetBytes("OK\r\n"));
                        EnviaQuadro(resposta, 0, new byte[] { 0, 0 });
                    }
                }
                else if (c == 0x7E)
                {
                    if (quadro != null && quadro.Count >= 4)
                        TrataQuadro(quadro, resposta);
                    quadro = new List<byte>();
                    escape = false;
                }
                else if (quadro != null)
                {
                    if (c == 0x7D)
                    {
                        escape = true;
                        continue;
                    }
                    quadro.Add(escape ? (byte)(c ^ 0x20) : c);
                    escape = false;
                }
            }
            return resposta.ToArray();
        }

        // Quadro [versao, id do pacote, blocos [tamanho, servico, dados...], checagem (2 bytes)].
        private void TrataQuadro(List<byte> q, List<byte> resposta)
        {
            // A soma de todos os bytes, dobrada em complemento de um, da 0xFF num quadro integro.
            int soma = 0;
            foreach (byte b in q)
                soma += b;
            soma &= 0xFFFF;
            soma = (soma & 0xFF) + (soma >> 8);
            soma = (soma & 0xFF) + (soma >> 8);
            if (soma != 0xFF)
                return;

            byte id = q[1];
            int i = 2;
            while (i + 1 < q.Count - 2)
            {
                int tamanho = q[i];
                byte servico = q[i + 1];
                byte[] bloco = q.GetRange(i + 2, tamanho).ToArray();
                i += tamanho + 2;

                if (servico == SERVICO_SENHA)
                {
                    // Senha errada fica sem resposta.
                    if (bloco.SequenceEqual(senha))
                        EnviaQuadro(resposta, id, new byte[] { 1, SERVICO_SENHA, 0 });
                }
                else if (servico == SERVICO_INFORMACAO)
                {
                    List<byte> info = new List<byte> { (byte)modelo.Length, SERVICO_INFORMACAO };
                    info.AddRange(Encoding.ASCII.GetBytes(modelo));
                    EnviaQuadro(resposta, id, info.ToArray());
                }
                else if (servico == SERVICO_PROGRAMACAO)
                {
                    // [endereco, funcao (byte baixo, byte alto), valor...]; responde 0 se ha modulo.
                    int endereco = bloco[0];
                    int funcao = bloco[1] + bloco[2] * 256;
                    byte resultado = 1;
                    if (modulos.ContainsKey(endereco))
                    {
                        byte[] valor = new byte[bloco.Length - 3];
                        Array.Copy(bloco, 3, valor, 0, valor.Length);
                        modulos[endereco][funcao] = valor;
                        Console.WriteLine("CentralSimulada: modulo {0} funcao {1} = {2}", endereco, funcao, BitConverter.ToString(valor).Replace('-', ' '));
                        resultado = 0;
                    }
                    EnviaQuadro(resposta, id, new byte[] { 4, SERVICO_PROGRAMACAO, bloco[0], bloco[1], bloco[2], resultado });
                }
            }
        }

        private void EnviaQuadro(List<byte> saida, byte id, byte[] bloco)
        {
            List<byte> conteudo = new List<byte> { PROTOVER, id };
            conteudo.AddRange(bloco);
            int soma = 0;
            foreach (byte b in conteudo)
                soma += b;
            int checagem = ~soma & 0xFFFF;
            conteudo.Add((byte)(checagem >> 8));
            conteudo.Add((byte)(checagem & 0xFF));

            saida.Add(0x7E);
            foreach (byte b in conteudo)
            {
                if (b < 0x20 || b == 0x7D || b == 0x7E)
                {
                    saida.Add(0x7D);
                    saida.Add((byte)(b ^ 0x20));
                }
                else
                    saida.Add(b);
            }
            saida.Add(0x7E);
        }
    }
}
