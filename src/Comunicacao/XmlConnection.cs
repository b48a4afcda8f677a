using System.Collections;
using System.Data;
using System.Net.Sockets;
using System;

namespace SyraLix.Comunicacao
{
    class XmlConnection
    {
        private DataSet Equipamentos;
        private string folder_xml = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        private Exception erro_leitura = null;

        public XmlConnection()
        {
            // The DataSet must exist before Carregar_Xml reads into it.
            Criar_dataset();
            Carregar_Xml();
        }

        private void Criar_dataset()
        {
            Equipamentos = new DataSet();
            Equipamentos.DataSetName = "Equipamentos";
        }

        public void Carregar_Xml()
        {
            try
            {
                // InferSchema builds one table per element found in the file, so tables saved
                // earlier come back under their saved names.
                Equipamentos.ReadXml(folder_xml + "\\ProgramacaoSyraLix.xml", XmlReadMode.InferSchema);
            }
            catch (Exception erro)
            {
                // An existing file that cannot be read (locked or malformed) is left as it is, and
                // the error is kept so that no later write replaces it with this DataSet.
                if (System.IO.File.Exists(folder_xml + "\\ProgramacaoSyraLix.xml"))
                {
                    erro_leitura = erro;
                    return;
                }
                try
                {
                    // If the file is missing, the current DataSet is written out to create it.
                    // Failures here are swallowed, so construction does not throw on load.
                    Equipamentos.WriteXml(folder_xml + "\\ProgramacaoSyraLix.xml");
                }
                catch
                { }
            }
        }

        internal void Salvar_Xml(string tipoEqtoSelecionado, ArrayList[] listas , string porta, string senha)
        {
            // The file that could not be read at start is not replaced: its read error is reported.
            if (erro_leitura != null)
                throw erro_leitura;
            DataTable tabelaSerial = new DataTable("Serial");
            tabelaSerial.Columns.Add(new DataColumn("porta", typeof(string)));
            tabelaSerial.Columns.Add(new DataColumn("senha", typeof(string)));
            // The Serial table always holds exactly one row: the port and password.
            tabelaSerial.Rows.Add(new object[] { porta, senha });
            //Se ja existir tabela de serial, deleta...
            if (Equipamentos.Tables.Contains("Serial"))
            {
                // The old table is removed first because Add throws when the name already exists.
                Equipamentos.Tables.Remove("Serial");
            }
            Equipamentos.Tables.Add(tabelaSerial);
            // Spaces become underscores so the table name can serve as an XML element name, e.g.
            // "Tipo A" becomes "Tipo_A".
            tipoEqtoSelecionado = tipoEqtoSelecionado.Replace(' ', '_');
            DataTable tabela = new DataTable(tipoEqtoSelecionado);

            tabela.Columns.Add(new DataColumn("funcao", typeof(int)));
            tabela.Columns.Add(new DataColumn("valor", typeof(string)));

            // listas[0] holds the functions and listas[1] the values, paired by index. listas[1]
            // needs at least as many items, and each function must convert to int.
            for (int i = 0; i < listas[0].Count; i++)
            {
                tabela.Rows.Add(new object[] { listas[0][i], listas[1][i] });
            }

            //Se ja existir tabela do equipamento, deleta...
            if (Equipamentos.Tables.Contains(tipoEqtoSelecionado))
            {
                Equipamentos.Tables.Remove(tipoEqtoSelecionado);
            }
            //Adiciona a nova tabela
            Equipamentos.Tables.Add(tabela);

            try
            {
                // The whole DataSet is rewritten, including the other equipment tables.
                Equipamentos.WriteXml(folder_xml + "\\ProgramacaoSyraLix.xml");
            }
            catch
            {
                throw;
            }
        }

        internal void Salvar_ultimo(int indice,int linguagem)
        {
            if (erro_leitura != null)
                return;
            // Each call replaces the single row holding the last device index and language.
            DataTable tabela = new DataTable("UltimoSelecionado");
            tabela.Columns.Add(new DataColumn("indice", typeof(int)));
            tabela.Columns.Add(new DataColumn("linguagem", typeof(int)));

            tabela.Rows.Add(new object[] { indice, linguagem});

            //Se ja existir tabela do ultimo selecionado, deleta...
            if (Equipamentos.Tables.Contains("UltimoSelecionado"))
            {
                Equipamentos.Tables.Remove("UltimoSelecionado");
            }
            //Adiciona a nova tabela
            Equipamentos.Tables.Add(tabela);
            
            try
            {
                Equipamentos.WriteXml(folder_xml + "\\ProgramacaoSyraLix.xml");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This returns the live DataSet, so changes made by callers are included in the next
        /// write.
        /// </summary>
        public DataSet getEquipamentos
        {
            get { return Equipamentos; }
        }
    }
}
