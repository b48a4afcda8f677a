/*
 * Builds a fixed catalogue of configurable parameters for six model strings. getListaEqtos returns
 * those six strings in a set order. getlistFunctions turns one of them into a DataTable of
 * parameter rows, each holding a numeric code, type and size, a caption, option labels, a default
 * value, a screen position and a group name. ConsultaEnderecoPadrao maps the same strings to a
 * two-character default. The class keeps no state, so every call builds a new list or table. The
 * switches use exact, case-sensitive string equality, so a string that differs from getListaEqtos
 * in case or spacing matches no case, and both lookups return an empty result.
 */
using System.Collections.Generic;
using System.Data;
using System.Collections;
using SyraLix.Properties;

namespace SyraLix.Gerenciadores
{
    /// <summary>
    /// Stateless holder of the lookup methods. It has no fields, so an instance can be shared or
    /// created per call without any setup order.
    /// </summary>
    public class gerFuncoes
    {
        /// <summary>
        /// Has nothing to initialise, because each method builds its result from literals and
        /// resource strings.
        /// </summary>
        public gerFuncoes()
        {
        }

        /// <summary>
        /// Returns a new ArrayList of the six model strings, so a caller may change it without
        /// affecting later calls. Each string is also a case label in getlistFunctions and
        /// ConsultaEnderecoPadrao. A string renamed here but not in both switches would produce an
        /// empty table and an empty default for that model.
        /// </summary>
        internal ArrayList getListaEqtos()
        {
            // The items are added in a fixed order, and a list bound to this result shows them in
            // that order.
            ArrayList listaEqto = new ArrayList();

            listaEqto.Add("EVVEREX GPRS IP +");
            listaEqto.Add("EVVEREX GPRS IP");
            listaEqto.Add("EVVEREX IP");
            listaEqto.Add("EVVEREX GPRS");
            listaEqto.Add("VW16Z ETH");
            listaEqto.Add("VW16Z GPRS");

            // The list is never empty: it always holds exactly the six strings added above.
            return listaEqto;
        }

        /// <summary>
        /// Builds a parameter table for one model string. The table always has the 15 columns
        /// declared below. Only the rows depend on eqto, and a string matching no case, null
        /// included, falls through the switch and yields that schema with zero rows. Row counts per
        /// case are 23, 16, 12, 12, 10 and 10, in the order of getListaEqtos.
        /// </summary>
        internal DataTable getlistFunctions(string eqto)
        {
            // A new table is created on each call, so callers can edit or bind it without touching
            // the results of other calls.
            DataTable dtbFunc = new DataTable();
            // Rows.Add below passes values by position, so every Rows.Add argument list must
            // follow this column order exactly. Inserting or reordering a column here shifts every
            // later value into the wrong column, or raises a conversion error where the types
            // differ. In every row, ID_TIPO_EQTO is 114, MIN_VERSAO is 1, MAX_VERSAO is 999 and
            // OFFSET is 0.
            dtbFunc.Columns.AddRange(new DataColumn[] { 
                        new DataColumn("ID_FUNCAO", typeof(int)), new DataColumn("ID_TIPO_EQTO", typeof(int)), 
                        new DataColumn("MIN_VERSAO", typeof(int)), new DataColumn("MAX_VERSAO", typeof(int)), 
                        new DataColumn("TIPO", typeof(int)), new DataColumn("TAMANHO", typeof(int)), 
                        new DataColumn("CONTAINER", typeof(int)), new DataColumn("CAPTION", typeof(string)), 
                        new DataColumn("NUM_OPT", typeof(int)), new DataColumn("OPT_NOMES", typeof(string)), 
                        new DataColumn("OFFSET", typeof(int)), new DataColumn("VALOR_DEFAULT", typeof(string)), 
                        new DataColumn("_TOP", typeof(int)), new DataColumn("_LEFT", typeof(int)), new DataColumn("GRUPO", typeof(string))});

            // No default branch: an unmatched string leaves the table empty instead of throwing.
            switch (eqto)
            {
                // Largest set, with 23 rows. It is the only case with a second server block, the
                // event lists and the extra settings row. Its Internet rows sit higher on the
                // layout, which pushes the GPRS, Ethernet and other groups further down than in
                // the other cases.
                case "EVVEREX GPRS IP +":
                    // Positional values: ID_FUNCAO 1, TIPO 1, TAMANHO 32, CONTAINER 4, then the
                    // caption. Next come NUM_OPT 1, OPT_NOMES "0", OFFSET 0, a 32-character
                    // default, _TOP 20, _LEFT 10 and GRUPO. The number passed to string.Format
                    // fills the placeholder in the resource caption, which tells the two server
                    // blocks apart.
                    dtbFunc.Rows.Add(
                        1, 114, 1, 999, 1, 32, 4, string.Format(Strings.Sequencia_de_Comunicacao_X, 1),
                        1, "0", 0, "01000000000000000000000000000000", 10, 20, Strings.Formato_de_Comunicacao);
                    // In the server blocks, the length of each TIPO 1 default equals TAMANHO: four
                    // characters here for TAMANHO 4, five for the port row's TAMANHO 5, and 32 for
                    // the sequence row.
                    dtbFunc.Rows.Add(
                        23, 114, 1, 999, 1, 4, 4, string.Format(Strings.ID_ISEP_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "0000", 10, 80, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        26, 114, 1, 999, 1, 5, 4, string.Format(Strings.Porta_TCP_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "01733", 10, 140, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        29, 114, 1, 999, 4, 30, 4, string.Format(Strings.Endereco_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "www.monitoring.example", 10, 200, Strings.Comunicador_Internet);

                    // Second server block. It repeats rows 1, 23, 26 and 29 as codes 2, 24, 27 and
                    // 30, with 2 passed to string.Format. It keeps the same _TOP values (20, 80,
                    // 140, 200) but moves _LEFT from 10 to 410, so the two blocks are laid out
                    // side by side.
                    dtbFunc.Rows.Add(
                        2, 114, 1, 999, 1, 32, 4, string.Format(Strings.Sequencia_de_Comunicacao_X, 2),
                        1, "0", 0, "01000000000000000000000000000000", 410, 20, Strings.Formato_de_Comunicacao);
                    dtbFunc.Rows.Add(
                        24, 114, 1, 999, 1, 4, 4, string.Format(Strings.ID_ISEP_Servidor_EVVEREX_X, 2),
                        1, "0", 0, "0000", 410, 80, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        27, 114, 1, 999, 1, 5, 4, string.Format(Strings.Porta_TCP_do_Servidor_EVVEREX_X, 2),
                        1, "0", 0, "01733", 410, 140, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        30, 114, 1, 999, 4, 30, 4, string.Format(Strings.Endereco_do_Servidor_EVVEREX_X, 2),
                        1, "0", 0, "www.monitoring.example", 410, 200, Strings.Comunicador_Internet);

                    // The DNS rows are TIPO 2 with TAMANHO 4 and default "0". The primary sits at
                    // _LEFT 10 and the secondary at 410, sharing _TOP 290 below both server
                    // blocks.
                    dtbFunc.Rows.Add(
                        21, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Primario,
                        1, "0", 0, "0", 10, 290, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        22, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Secundario,
                        1, "0", 0, "0", 410, 290, Strings.Comunicador_Internet);

                    // The four GPRS rows share _LEFT 410, and _TOP rises by 60 per row (380, 440,
                    // 500, 560). GRUPO is the literal "GPRS", not a resource string, so it stays
                    // the same in every language.
                    dtbFunc.Rows.Add(
                        41, 114, 1, 999, 1, 4, 4, string.Format(Strings.PIN_do_SIM_CARD_X, 1),
                        1, "0", 0, "0000", 410, 380, "GPRS");
                    dtbFunc.Rows.Add(
                        42, 114, 1, 999, 4, 30, 4, string.Format(Strings.APN_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro.com.br", 410, 440, "GPRS");
                    dtbFunc.Rows.Add(
                        43, 114, 1, 999, 4, 30, 4, string.Format(Strings.Usuario_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro", 410, 500, "GPRS");
                    dtbFunc.Rows.Add(
                        44, 114, 1, 999, 4, 30, 4, string.Format(Strings.Senha_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro", 410, 560, "GPRS");
                    
                    // These Ethernet rows pass the int 0 as OPT_NOMES, where the other rows pass
                    // the string "0". The string column stores the converted value. Their defaults
                    // are eight characters long although TAMANHO is 4.
                    dtbFunc.Rows.Add(
                        51, 114, 1, 999, 2, 4, 4, Strings.Endereco_IP_na_Rede,
                        1, 0, 0, "0A010109", 10, 380, "Ethernet");
                    dtbFunc.Rows.Add(
                        52, 114, 1, 999, 2, 4, 4, Strings.Endereco_Gateway,
                        1, 0, 0, "0A010101", 10, 440, "Ethernet");
                    dtbFunc.Rows.Add(
                        53, 114, 1, 999, 2, 4, 4, Strings.Mascara_de_Rede,
                        1, 0, 0, "FFFFFF00", 10, 500, "Ethernet");
                    // TIPO 3 rows also use TAMANHO 1 and CONTAINER 3, and carry labels in
                    // OPT_NOMES. Each label is written as a leading space, the text and " \n".
                    // Here NUM_OPT 1 matches the single label, and the default is "01".
                    dtbFunc.Rows.Add(
                        55, 114, 1, 999, 3, 1, 3, Strings.DHCP_Cliente,
                        1, " " + Strings.Habilitado + " \n", 0, "01", 10, 560, "Ethernet");

                    // Row 501 is TIPO 1 with TAMANHO 2 and CONTAINER 1. NUM_OPT 6 matches the six
                    // lines numbered 0 to 5 in OPT_NOMES, and the default "0" is the first of
                    // them. Unlike the other option lists, the last line has no trailing " \n".
                    // Code that splits on newlines must still count six entries.
                    dtbFunc.Rows.Add(
                        501, 114, 1, 999, 1, 2, 1, Strings.Modo_de_Operacao,
                        6, " 0 - " + Strings.Centrais_de_outros_Fabricantes + " \n" +
                          " 1 - VW10Z, VW16Z, VW16ZETH, VW16ZGPRS*" + " \n" +
                          " 2 - INNOVAnet 558" + " \n" +
                          " 3 - Logix Log10" + " \n" +
                          " 4 - INNOVAnet 428, Log5" + " \n" +
                          " 5 - " + Strings.Comunicador_Independente, 0, "0", 10, 650, Strings.Diversos);

                    // Two unnumbered labels give NUM_OPT 2. The second label is followed by two
                    // spaces before the newline, so any code splitting on " \n" gets a trailing
                    // space on that entry.
                    dtbFunc.Rows.Add(
                        86, 114, 1, 999, 3, 1, 3, Strings.Ganho_na_Receptora,
                        2, string.Concat(new string[] { " ", Strings.Ganho_na_Recepcao, " \n ", Strings.Tom_de_Discar_315Hz, "  \n" }), 0, "0", 410, 650, Strings.Comunicador_Linha_Telefonica);

                    // The list joins eight labels, each prefixed " 1 " to " 8 ", so NUM_OPT is 8.
                    // The default is "FF", and GRUPO is the literal "Ethernet", so the event rows
                    // are grouped with the Ethernet rows.
                    dtbFunc.Rows.Add(
                        9, 114, 1, 999, 3, 1, 3, Strings.Eventos_pBR_a_Sequencia_2,
                        8, string.Concat(new string[] { " 1 ", Strings.Alarmes_APEventos_com_codigo_E1xx_ou_R1xxFP, 
                                          " \n 2 ", Strings.APEventos_com_codigo_E2xx_ou_R2xxFP, 
                                          " \n 3 ", Strings.Falhas_APEventos_com_codigo_E3xx_ou_R3xxFP, 
                                          " \n 4 ", Strings.DesarmBRArm_APEventos_com_codigo_E4xx_ou_R4xxFP, 
                                          " \n 5 ", Strings.Exclusao_APEventos_com_codigo_E5xx_ou_R5xxFP, 
                                          " \n 6 ", Strings.Testes_APEventos_com_codigo_E6xx_ou_R6xxFP, 
                                          " \n 7 ", Strings.APEventos_com_codigo_E7xx_ou_R7xxFP, 
                                          " \n 8 ", Strings.APEventos_com_codigo_E8xx_ou_R8xxFP, " \n"}), 
                                          0, "FF", 10, 730, "Ethernet");
                    // Same eight labels and default as code 9, placed at _LEFT 410 on the same
                    // _TOP 730, so the two lists sit side by side.
                    dtbFunc.Rows.Add(
                        10, 114, 1, 999, 3, 1, 3, Strings.Eventos_Restauro_pBR_a_Sequencia_2,
                        8, string.Concat(new string[] { " 1 ", Strings.Alarmes_APEventos_com_codigo_E1xx_ou_R1xxFP, 
                                          " \n 2 ", Strings.APEventos_com_codigo_E2xx_ou_R2xxFP, 
                                          " \n 3 ", Strings.Falhas_APEventos_com_codigo_E3xx_ou_R3xxFP, 
                                          " \n 4 ", Strings.DesarmBRArm_APEventos_com_codigo_E4xx_ou_R4xxFP, 
                                          " \n 5 ", Strings.Exclusao_APEventos_com_codigo_E5xx_ou_R5xxFP, 
                                          " \n 6 ", Strings.Testes_APEventos_com_codigo_E6xx_ou_R6xxFP, 
                                          " \n 7 ", Strings.APEventos_com_codigo_E7xx_ou_R7xxFP, 
                                          " \n 8 ", Strings.APEventos_com_codigo_E8xx_ou_R8xxFP, " \n"}), 
                                          0, "FF", 410, 730, "Ethernet");
                    // Eight numbered labels with default "01", grouped with the operating-mode row
                    // under the resource group. At _TOP 920 it is the lowest row of the layout.
                    dtbFunc.Rows.Add(
                        363, 114, 1, 999, 3, 1, 3, Strings.Configuracoes_Diversas,
                        8, string.Concat(new string[] { " 1 ", Strings.Hora_atual_do_sistema, 
                                          " \n 2 ", Strings.Modo_bufferizado, 
                                          " \n 3 ", Strings.Download_da_Central, 
                                          " \n 4 ", Strings.Falha_no_recebimento_dos_eventos, 
                                          " \n 5 ", Strings.Teste_de_loop_da_central, 
                                          " \n 6 ", Strings.Testes_Permite_checksum_do_contact_id_esteja_incorreto, 
                                          " \n 7 ", Strings.ID_ISEP_como_numero_da_conta_no_teste_periodico, 
                                          " \n 8 ", Strings.Envio_de_sinal_no_teste_periodico, " \n"}), 
                                          0, "01", 10, 920, Strings.Diversos);
                    // Ends the first case with 23 rows. Without the break the C# compiler would
                    // reject the fall-through into the next case.
                    break;
                // 16 rows: a single server block plus DNS, GPRS, Ethernet, mode and gain. Without
                // the second server block, the rows move up to _TOP 20–320 on the left.
                case "EVVEREX GPRS IP":
                    // Identical to the first row of the previous case, including the default and
                    // the position _TOP 20, _LEFT 10.
                    dtbFunc.Rows.Add(
                        1, 114, 1, 999, 1, 32, 4, string.Format(Strings.Sequencia_de_Comunicacao_X, 1),
                        1, "0", 0, "01000000000000000000000000000000", 10, 20, Strings.Formato_de_Comunicacao);

                    // Here the DNS rows come before the server rows. Both DNS rows are stacked at
                    // _LEFT 10 (_TOP 80 and 140) instead of side by side.
                    dtbFunc.Rows.Add(
                        21, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Primario,
                        1, "0", 0, "0", 10, 80, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        22, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Secundario,
                        1, "0", 0, "0", 10, 140, Strings.Comunicador_Internet);

                    dtbFunc.Rows.Add(
                        23, 114, 1, 999, 1, 4, 4, string.Format(Strings.ID_ISEP_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "0000", 10, 200, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        26, 114, 1, 999, 1, 5, 4, string.Format(Strings.Porta_TCP_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "01733", 10, 260, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        29, 114, 1, 999, 4, 30, 4, string.Format(Strings.Endereco_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "www.monitoring.example", 10, 320, Strings.Comunicador_Internet);

                    // GPRS rows move into the right column from the top (_TOP 20 to 200). The
                    // Ethernet rows follow them in the same column from _TOP 260 to 440.
                    dtbFunc.Rows.Add(
                        41, 114, 1, 999, 1, 4, 4, string.Format(Strings.PIN_do_SIM_CARD_X, 1),
                        1, "0", 0, "0000", 410, 20, "GPRS");
                    dtbFunc.Rows.Add(
                        42, 114, 1, 999, 4, 30, 4, string.Format(Strings.APN_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro.com.br", 410, 80, "GPRS");
                    dtbFunc.Rows.Add(
                        43, 114, 1, 999, 4, 30, 4, string.Format(Strings.Usuario_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro", 410, 140, "GPRS");
                    dtbFunc.Rows.Add(
                        44, 114, 1, 999, 4, 30, 4, string.Format(Strings.Senha_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro", 410, 200, "GPRS");
                    
                    // The Ethernet block continues the _LEFT 410 column at a 60 step: 260, 320,
                    // 380, 440.
                    dtbFunc.Rows.Add(
                        51, 114, 1, 999, 2, 4, 4, Strings.Endereco_IP_na_Rede,
                        1, 0, 0, "0A010109", 410, 260, "Ethernet");
                    dtbFunc.Rows.Add(
                        52, 114, 1, 999, 2, 4, 4, Strings.Endereco_Gateway,
                        1, 0, 0, "0A010101", 410, 320, "Ethernet");
                    dtbFunc.Rows.Add(
                        53, 114, 1, 999, 2, 4, 4, Strings.Mascara_de_Rede,
                        1, 0, 0, "FFFFFF00", 410, 380, "Ethernet");
                    dtbFunc.Rows.Add(
                        55, 114, 1, 999, 3, 1, 3, Strings.DHCP_Cliente,
                        1, " " + Strings.Habilitado + " \n", 0, "01", 410, 440, "Ethernet");

                    // Mode and gain are placed in the left column at _TOP 380 and 440, directly
                    // under the address row at 320.
                    dtbFunc.Rows.Add(
                        501, 114, 1, 999, 1, 2, 1, Strings.Modo_de_Operacao,
                        6, " 0 - " + Strings.Centrais_de_outros_Fabricantes + " \n" +
                          " 1 - VW10Z, VW16Z, VW16ZETH, VW16ZGPRS*" + " \n" +
                          " 2 - INNOVAnet 558" + " \n" +
                          " 3 - Logix Log10" + " \n" +
                          " 4 - INNOVAnet 428, Log5" + " \n" +
                          " 5 - " + Strings.Comunicador_Independente, 0, "0", 10, 380, Strings.Diversos);

                    // Ends the case at _TOP 440 in the left column, level with the last Ethernet
                    // row on the right.
                    dtbFunc.Rows.Add(
                        86, 114, 1, 999, 3, 1, 3, Strings.Ganho_na_Receptora,
                        2, string.Concat(new string[] { " ", Strings.Ganho_na_Recepcao, " \n ", Strings.Tom_de_Discar_315Hz, "  \n" }), 0, "0", 10, 440, Strings.Comunicador_Linha_Telefonica);
                    break;

                // 12 rows: server, DNS, Ethernet, mode and gain, with no GPRS rows. The Ethernet
                // rows keep the same _TOP positions (260 to 440) as in the previous case, so the
                // upper part of the right column stays empty.
                case "EVVEREX IP":
                    // The left column of this case matches the previous case row for row.
                    dtbFunc.Rows.Add(
                        1, 114, 1, 999, 1, 32, 4, string.Format(Strings.Sequencia_de_Comunicacao_X, 1),
                        1, "0", 0, "01000000000000000000000000000000", 10, 20, Strings.Formato_de_Comunicacao);

                    dtbFunc.Rows.Add(
                        21, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Primario,
                        1, "0", 0, "0", 10, 80, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        22, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Secundario,
                        1, "0", 0, "0", 10, 140, Strings.Comunicador_Internet);

                    dtbFunc.Rows.Add(
                        23, 114, 1, 999, 1, 4, 4, string.Format(Strings.ID_ISEP_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "0000", 10, 200, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        26, 114, 1, 999, 1, 5, 4, string.Format(Strings.Porta_TCP_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "01733", 10, 260, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        29, 114, 1, 999, 4, 30, 4, string.Format(Strings.Endereco_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "www.monitoring.example", 10, 320, Strings.Comunicador_Internet);

                    // Ethernet rows are the same as the matching rows of the previous case,
                    // including the int 0 passed as OPT_NOMES.
                    dtbFunc.Rows.Add(
                        51, 114, 1, 999, 2, 4, 4, Strings.Endereco_IP_na_Rede,
                        1, 0, 0, "0A010109", 410, 260, "Ethernet");
                    dtbFunc.Rows.Add(
                        52, 114, 1, 999, 2, 4, 4, Strings.Endereco_Gateway,
                        1, 0, 0, "0A010101", 410, 320, "Ethernet");
                    dtbFunc.Rows.Add(
                        53, 114, 1, 999, 2, 4, 4, Strings.Mascara_de_Rede,
                        1, 0, 0, "FFFFFF00", 410, 380, "Ethernet");
                    dtbFunc.Rows.Add(
                        55, 114, 1, 999, 3, 1, 3, Strings.DHCP_Cliente,
                        1, " " + Strings.Habilitado + " \n", 0, "01", 410, 440, "Ethernet");

                    // Mode and gain occupy _TOP 380 and 440 at _LEFT 10, as in the previous case.
                    dtbFunc.Rows.Add(
                        501, 114, 1, 999, 1, 2, 1, Strings.Modo_de_Operacao,
                        6, " 0 - " + Strings.Centrais_de_outros_Fabricantes + " \n" +
                          " 1 - VW10Z, VW16Z, VW16ZETH, VW16ZGPRS*" + " \n" +
                          " 2 - INNOVAnet 558" + " \n" +
                          " 3 - Logix Log10" + " \n" +
                          " 4 - INNOVAnet 428, Log5" + " \n" +
                          " 5 - " + Strings.Comunicador_Independente, 0, "0", 10, 380, Strings.Diversos);

                    dtbFunc.Rows.Add(
                        86, 114, 1, 999, 3, 1, 3, Strings.Ganho_na_Receptora,
                        2, string.Concat(new string[] { " ", Strings.Ganho_na_Recepcao, " \n ", Strings.Tom_de_Discar_315Hz, "  \n" }), 0, "0", 10, 440, Strings.Comunicador_Linha_Telefonica);
                    break;

                // 12 rows: server, DNS, GPRS, mode and gain, with no Ethernet rows. The gain row
                // moves from the left column to _LEFT 410, _TOP 380, under the GPRS block.
                case "EVVEREX GPRS":
                    dtbFunc.Rows.Add(
                        1, 114, 1, 999, 1, 32, 4, string.Format(Strings.Sequencia_de_Comunicacao_X, 1),
                        1, "0", 0, "01000000000000000000000000000000", 10, 20, Strings.Formato_de_Comunicacao);

                    dtbFunc.Rows.Add(
                        21, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Primario,
                        1, "0", 0, "0", 10, 80, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        22, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Secundario,
                        1, "0", 0, "0", 10, 140, Strings.Comunicador_Internet);

                    dtbFunc.Rows.Add(
                        23, 114, 1, 999, 1, 4, 4, string.Format(Strings.ID_ISEP_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "0000", 10, 200, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        26, 114, 1, 999, 1, 5, 4, string.Format(Strings.Porta_TCP_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "01733", 10, 260, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        29, 114, 1, 999, 4, 30, 4, string.Format(Strings.Endereco_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "www.monitoring.example", 10, 320, Strings.Comunicador_Internet);

                    // GPRS rows at _LEFT 410, _TOP 20 to 200, as in the second case.
                    dtbFunc.Rows.Add(
                        41, 114, 1, 999, 1, 4, 4, string.Format(Strings.PIN_do_SIM_CARD_X, 1),
                        1, "0", 0, "0000", 410, 20, "GPRS");
                    dtbFunc.Rows.Add(
                        42, 114, 1, 999, 4, 30, 4, string.Format(Strings.APN_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro.com.br", 410, 80, "GPRS");
                    dtbFunc.Rows.Add(
                        43, 114, 1, 999, 4, 30, 4, string.Format(Strings.Usuario_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro", 410, 140, "GPRS");
                    dtbFunc.Rows.Add(
                        44, 114, 1, 999, 4, 30, 4, string.Format(Strings.Senha_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro", 410, 200, "GPRS");

                    // The mode row keeps its left-column place at _TOP 380. Nothing is placed at
                    // _TOP 440, because the gain row moved right.
                    dtbFunc.Rows.Add(
                        501, 114, 1, 999, 1, 2, 1, Strings.Modo_de_Operacao,
                        6, " 0 - " + Strings.Centrais_de_outros_Fabricantes + " \n" +
                          " 1 - VW10Z, VW16Z, VW16ZETH, VW16ZGPRS*" + " \n" +
                          " 2 - INNOVAnet 558" + " \n" +
                          " 3 - Logix Log10" + " \n" +
                          " 4 - INNOVAnet 428, Log5" + " \n" +
                          " 5 - " + Strings.Comunicador_Independente, 0, "0", 10, 380, Strings.Diversos);

                    // Placed at _LEFT 410, _TOP 380, in the gap left by the missing Ethernet rows.
                    dtbFunc.Rows.Add(
                        86, 114, 1, 999, 3, 1, 3, Strings.Ganho_na_Receptora,
                        2, string.Concat(new string[] { " ", Strings.Ganho_na_Recepcao, " \n ", Strings.Tom_de_Discar_315Hz, "  \n" }), 0, "0", 410, 380, Strings.Comunicador_Linha_Telefonica);
                    break;

                // The VW16Z cases carry no operating mode or gain rows; apart from that they
                // repeat the rows of the matching EVVEREX model with the same codes, values and
                // positions.
                case "VW16Z ETH":
                    // 10 rows: the server, DNS and Ethernet rows of the earlier Ethernet case.
                    dtbFunc.Rows.Add(
                        1, 114, 1, 999, 1, 32, 4, string.Format(Strings.Sequencia_de_Comunicacao_X, 1),
                        1, "0", 0, "01000000000000000000000000000000", 10, 20, Strings.Formato_de_Comunicacao);

                    dtbFunc.Rows.Add(
                        21, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Primario,
                        1, "0", 0, "0", 10, 80, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        22, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Secundario,
                        1, "0", 0, "0", 10, 140, Strings.Comunicador_Internet);

                    dtbFunc.Rows.Add(
                        23, 114, 1, 999, 1, 4, 4, string.Format(Strings.ID_ISEP_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "0000", 10, 200, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        26, 114, 1, 999, 1, 5, 4, string.Format(Strings.Porta_TCP_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "01733", 10, 260, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        29, 114, 1, 999, 4, 30, 4, string.Format(Strings.Endereco_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "www.monitoring.example", 10, 320, Strings.Comunicador_Internet);

                    dtbFunc.Rows.Add(
                        51, 114, 1, 999, 2, 4, 4, Strings.Endereco_IP_na_Rede,
                        1, 0, 0, "0A010109", 410, 260, "Ethernet");
                    dtbFunc.Rows.Add(
                        52, 114, 1, 999, 2, 4, 4, Strings.Endereco_Gateway,
                        1, 0, 0, "0A010101", 410, 320, "Ethernet");
                    dtbFunc.Rows.Add(
                        53, 114, 1, 999, 2, 4, 4, Strings.Mascara_de_Rede,
                        1, 0, 0, "FFFFFF00", 410, 380, "Ethernet");
                    dtbFunc.Rows.Add(
                        55, 114, 1, 999, 3, 1, 3, Strings.DHCP_Cliente,
                        1, " " + Strings.Habilitado + " \n", 0, "01", 410, 440, "Ethernet");
                    break;

                // 10 rows: the server, DNS and GPRS rows of the earlier GPRS case. ID_TIPO_EQTO is
                // still 114 here, as in every other case.
                case "VW16Z GPRS":
                    dtbFunc.Rows.Add(
                        1, 114, 1, 999, 1, 32, 4, string.Format(Strings.Sequencia_de_Comunicacao_X, 1),
                        1, "0", 0, "01000000000000000000000000000000", 10, 20, Strings.Formato_de_Comunicacao);

                    dtbFunc.Rows.Add(
                        21, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Primario,
                        1, "0", 0, "0", 10, 80, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        22, 114, 1, 999, 2, 4, 4, Strings.Servidor_de_DNS_Secundario,
                        1, "0", 0, "0", 10, 140, Strings.Comunicador_Internet);

                    dtbFunc.Rows.Add(
                        23, 114, 1, 999, 1, 4, 4, string.Format(Strings.ID_ISEP_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "0000", 10, 200, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        26, 114, 1, 999, 1, 5, 4, string.Format(Strings.Porta_TCP_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "01733", 10, 260, Strings.Comunicador_Internet);
                    dtbFunc.Rows.Add(
                        29, 114, 1, 999, 4, 30, 4, string.Format(Strings.Endereco_do_Servidor_EVVEREX_X, 1),
                        1, "0", 0, "www.monitoring.example", 10, 320, Strings.Comunicador_Internet);

                    dtbFunc.Rows.Add(
                        41, 114, 1, 999, 1, 4, 4, string.Format(Strings.PIN_do_SIM_CARD_X, 1),
                        1, "0", 0, "0000", 410, 20, "GPRS");
                    dtbFunc.Rows.Add(
                        42, 114, 1, 999, 4, 30, 4, string.Format(Strings.APN_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro.com.br", 410, 80, "GPRS");
                    dtbFunc.Rows.Add(
                        43, 114, 1, 999, 4, 30, 4, string.Format(Strings.Usuario_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro", 410, 140, "GPRS");
                    dtbFunc.Rows.Add(
                        44, 114, 1, 999, 4, 30, 4, string.Format(Strings.Senha_GPRS_SIM_CARD_X, 1),
                        1, "0", 0, "claro", 410, 200, "GPRS");
                    break;
            }

            // Returns the table whether or not any rows were added. A caller cannot tell an
            // unknown string from a case with no rows except by Rows.Count being 0.
            return dtbFunc;
        }

        /// <summary>
        /// Maps a model string to its two-character default, using the same case labels as
        /// getlistFunctions.
        /// </summary>
        internal string ConsultaEnderecoPadrao(string eqtoSelecionado)
        {
            // A switch on a null string matches no case label and goes to default, so null returns
            // the empty string instead of throwing.
            switch (eqtoSelecionado)
            {
                // The four EVVEREX models all use "48" and both VW16Z models use "01"; cases are
                // kept apart per model although several return the same value.
                case "EVVEREX GPRS IP +":
                case "EVVEREX GPRS IP":
                    return "48";
                case "EVVEREX IP":
                    return "48";
                case "EVVEREX GPRS":
                    return "48";
                case "VW16Z ETH":
                    return "01";
                case "VW16Z GPRS":
                    return "01";
                // Any string not listed, including one that differs only in case or spacing, gets
                // the empty string, never null.
                default:
                    return "";
            }
        }
    }
}
