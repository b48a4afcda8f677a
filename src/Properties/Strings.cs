/*
 * Supplies user-facing message texts in Spanish or Brazilian Portuguese, chosen each time a text
 * is read from one static language setting. Each message property compares the shared linguagem
 * value against ES, returning the Spanish literal on a match and the Portuguese one otherwise, so
 * any value other than ES falls back to Portuguese. Nothing is cached: assigning linguagem changes
 * what every later read returns, while strings already read keep the language they had. Some texts
 * hold composite-format placeholders such as {0} and {1} that string.Format replaces with its
 * arguments.
 */
using System;

namespace SyraLix.Properties
{
    /// <summary>
    /// All members are static, so an instance carries no state and every read goes through the type
    /// name; one language choice applies to the whole program.
    /// </summary>
    public class Strings
    {
        /// <summary>
        /// Only ES is ever tested by the getters; PTBR and any integer cast to this enum outside
        /// its two members, such as (LINGUAGEM)7, select the Portuguese text.
        /// </summary>
        public enum LINGUAGEM { ES, PTBR };
        /// <summary>
        /// Starts at PTBR, so until something assigns linguagem every message property returns
        /// Portuguese.
        /// </summary>
        static LINGUAGEM _l = LINGUAGEM.PTBR;

        /// <summary>
        /// Reads and writes the one static field with no validation or locking; the next getter
        /// call of any message property sees the new value.
        /// </summary>
        public static LINGUAGEM linguagem
        {
            get { return _l; }
            // Any enum value is stored as given, including undefined numbers, which then behave
            // like PTBR because the getters only compare against ES.
            set { _l = value; }
        }

        #region Strings Usadas

        /// <summary>
        /// The category word comes first and the code families E1xx and R1xx follow in parentheses;
        /// only the connectives and accents change between languages.
        /// </summary>
        public static string Alarmes_APEventos_com_codigo_E1xx_ou_R1xxFP
        {
            get
            {
                // Equality with ES is the only test, so this and every getter below return the
                // Portuguese literal for PTBR and for any other stored value.
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Alarmas (Eventos con código E1xx o R1xx)";
                else
                    return "Alarmes (Eventos com código E1xx ou R1xx)";
            }
        }

        /// <summary>
        /// Unlike the E1xx and E4xx texts, this one begins directly with the parenthesis and has no
        /// category word in front of it.
        /// </summary>
        public static string APEventos_com_codigo_E2xx_ou_R2xxFP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "(Eventos con código E2xx o R2xx)";
                else
                    return "(Eventos com código E2xx ou R2xx)";
            }
        }

        /// <summary>
        /// Same parenthesized form as the E2xx text, differing only in the code family digit, 7.
        /// </summary>
        public static string APEventos_com_codigo_E7xx_ou_R7xxFP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "(Eventos con código E7xx o R7xx)";
                else
                    return "(Eventos com código E7xx ou R7xx)";
            }
        }

        /// <summary>
        /// Same parenthesized form again with digit 8; Spanish uses "con" and "o" where Portuguese
        /// uses "com" and "ou".
        /// </summary>
        public static string APEventos_com_codigo_E8xx_ou_R8xxFP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "(Eventos con código E8xx o R8xx)";
                else
                    return "(Eventos com código E8xx ou R8xx)";
            }
        }

        /// <summary>
        /// Both branches return the same literal, so the language setting has no effect;
        /// string.Format(APN_GPRS_SIM_CARD_X, 1) gives "APN GPRS SIM CARD 1".
        /// </summary>
        public static string APN_GPRS_SIM_CARD_X
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "APN GPRS SIM CARD {0}";
                else
                    return "APN GPRS SIM CARD {0}";
            }
        }

        /// <summary>
        /// A single word with no punctuation; only the accented ending differs between the two
        /// languages.
        /// </summary>
        public static string Atencao
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Atención";
                else
                    return "Atenção";
            }
        }

        /// <summary>
        /// Ends with a period in both languages, so it reads as a complete sentence without
        /// anything appended.
        /// </summary>
        public static string Autenticando_no_equipamento_remotoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Autenticación en el equipo remoto.";
                else
                    return "Autenticando no equipamento remoto.";
            }
        }

        /// <summary>
        /// Both branches return the same word, so the comparison with ES does not change the
        /// result.
        /// </summary>
        public static string Cancelar
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Cancelar";
                else
                    return "Cancelar";
            }
        }

        /// <summary>
        /// Spanish uses "Paneles" where Portuguese uses "Centrais"; Download_da_Central keeps the
        /// same pairing with "Panel" and "Central".
        /// </summary>
        public static string Centrais_de_outros_Fabricantes
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Paneles de otros Fabricantes";
                else
                    return "Centrais de outros Fabricantes";
            }
        }



        /// <summary>
        /// Same in both languages and ends with a colon, so a value appended after it follows the
        /// label directly, for example "Comando:" + " 5" gives "Comando: 5".
        /// </summary>
        public static string ComandoDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Comando:";
                else
                    return "Comando:";
            }
        }

        /// <summary>
        /// Has no trailing punctuation in either language, unlike the EX texts that end with an
        /// exclamation mark.
        /// </summary>
        public static string Comando_executado_com_sucesso
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Comando ejecutado con éxito";
                else
                    return "Comando executado com sucesso";
            }
        }

        /// <summary>
        /// Plain form without punctuation; Comando_nao_suportadoEX returns the same sentence with
        /// "!" added.
        /// </summary>
        public static string Comando_nao_suportado
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Comando no admitido";
                else
                    return "Comando não suportado";
            }
        }

        /// <summary>
        /// Equals Comando_nao_suportado plus a trailing "!" in each language.
        /// </summary>
        public static string Comando_nao_suportadoEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Comando no admitido!";
                else
                    return "Comando não suportado!";
            }
        }

        /// <summary>
        /// The Portuguese text ends with a period but the Spanish one does not, so text built
        /// around it differs slightly by language.
        /// </summary>
        public static string Comunicacao_com_Porta_serial_nao_encontradaPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Comunicación con la interfaz en serie no identificada";
                else
                    return "Comunicação com Porta serial não encontrada.";
            }
        }

        /// <summary>
        /// Only the final vowel of the second word changes between languages.
        /// </summary>
        public static string Comunicador_Independente
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Comunicador Independiente";
                else
                    return "Comunicador Independente";
            }
        }

        /// <summary>
        /// Spanish inserts "de" before "Internet"; Portuguese returns the two words alone.
        /// </summary>
        public static string Comunicador_Internet
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Comunicador de Internet";
                else
                    return "Comunicador Internet";
            }
        }

        /// <summary>
        /// Spanish adds "por" and accents; which one is returned depends only on the ES comparison.
        /// </summary>
        public static string Comunicador_Linha_Telefonica
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Comunicador por Línea Telefónica";
                else
                    return "Comunicador Linha Telefônica";
            }
        }

        /// <summary>
        /// Both branches return "Conectado." including the period, so the language setting has no
        /// effect.
        /// </summary>
        public static string ConectadoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Conectado.";
                else
                    return "Conectado.";
            }
        }

        /// <summary>
        /// No trailing period, unlike ConectadoPT, even though both describe a connected state.
        /// </summary>
        public static string Conectado_e_comunicando_com_o_equipamento_remoto
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Conectado y en comunicación con el equipo remoto";
                else
                    return "Conectado e comunicando com o equipamento remoto";
            }
        }

        /// <summary>
        /// Word order differs: Spanish puts the adjective first, Portuguese puts it last.
        /// </summary>
        public static string Configuracoes_Diversas
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Otras Configuraciones";
                else
                    return "Configurações Diversas";
            }
        }

        /// <summary>
        /// The "Desarm/Arm" prefix is the same in both languages; only the parenthesized part with
        /// the E4xx and R4xx families changes.
        /// </summary>
        public static string DesarmBRArm_APEventos_com_codigo_E4xx_ou_R4xxFP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Desarm/Arm (Eventos con código E4xx o R4xx)";
                else
                    return "Desarm/Arm (Eventos com código E4xx ou R4xx)";
            }
        }

        /// <summary>
        /// The placeholder sits inside single quotes; string.Format(text, "a.txt") under PTBR gives
        /// "Deseja salvar as informações para 'a.txt'?".
        /// </summary>
        public static string Deseja_salvar_as_informacoes_para_XIN
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Desea guardar la información en '{0}'?";
                else
                    return "Deseja salvar as informações para '{0}'?";
            }
        }

        /// <summary>
        /// A question ending in "?"; Spanish renders the serial port as "interfaz en serie", as the
        /// other serial-port texts in this class do.
        /// </summary>
        public static string Deseja_salvar_a_porta_serialIN
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Desea guardar la interfaz en serie?";
                else
                    return "Deseja salvar a porta serial?";
            }
        }

        /// <summary>
        /// A question ending in "?" with no placeholder, so it is shown as returned.
        /// </summary>
        public static string Deseja_salvar_a_senha_de_downloadIN
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Desea guardar la contraseña de descarga?";
                else
                    return "Deseja salvar a senha de download?";
            }
        }

        /// <summary>
        /// Both branches return the same text, so it does not change with the language.
        /// </summary>
        public static string DHCP_Cliente
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "DHCP Cliente";
                else
                    return "DHCP Cliente";
            }
        }

        /// <summary>
        /// Both branches return the same word.
        /// </summary>
        public static string Diversos
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Diversos";
                else
                    return "Diversos";
            }
        }

        /// <summary>
        /// Spanish says "Panel" where Portuguese says "Central", matching the other panel texts
        /// here.
        /// </summary>
        public static string Download_da_Central
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Descarga del Panel";
                else
                    return "Download da Central";
            }
        }

        /// <summary>
        /// Ends with a colon, so an address value can be appended directly after it.
        /// </summary>
        public static string Endereco_de_barramentoDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Dirección en el bus de datos:";
                else
                    return "Endereço de barramento:";
            }
        }

        /// <summary>
        /// The single placeholder {0} is at the end; string.Format(text, 2) replaces it with "2"
        /// and leaves the rest unchanged.
        /// </summary>
        public static string Endereco_do_Servidor_EVVEREX_X
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Dirección del Servidor EVVEREX {0}";
                else
                    return "Endereço do Servidor EVVEREX {0}";
            }
        }

        /// <summary>
        /// No placeholder or punctuation; Spanish adds "del" before the final word.
        /// </summary>
        public static string Endereco_Gateway
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Dirección del Gateway";
                else
                    return "Endereço Gateway";
            }
        }

        /// <summary>
        /// No trailing punctuation in either language.
        /// </summary>
        public static string Endereco_invalido
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Dirección inválida";
                else
                    return "Endereço inválido";
            }
        }

        /// <summary>
        /// Plain label; only "Dirección" and "Red" differ from the Portuguese words.
        /// </summary>
        public static string Endereco_IP_na_Rede
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Dirección IP en la Red";
                else
                    return "Endereço IP na Rede";
            }
        }

        /// <summary>
        /// No punctuation; the Spanish text is longer because it adds articles.
        /// </summary>
        public static string Envio_de_sinal_no_teste_periodico
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Envío de la señal de la prueba periódica";
                else
                    return "Envio de sinal no teste periódico";
            }
        }

        /// <summary>
        /// Ends with "!" in both languages.
        /// </summary>
        public static string Equipamento_programadoEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Equipamiento configurado!";
                else
                    return "Equipamento programado!";
            }
        }

        /// <summary>
        /// Bare word with no punctuation; ErroEX returns the same word followed by "!".
        /// </summary>
        public static string Erro
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error";
                else
                    return "Erro";
            }
        }

        /// <summary>
        /// Equals Erro plus a trailing "!" in each language.
        /// </summary>
        public static string ErroEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error!";
                else
                    return "Erro!";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string ErroVG_aguardava_loginPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error, login esperado.";
                else
                    return "Erro, aguardava login.";
            }
        }

        /// <summary>
        /// Ends with a colon, so a command description can be appended directly; Spanish uses a
        /// period after "Error" where Portuguese uses a comma.
        /// </summary>
        public static string ErroVG_falha_ao_enviar_comandoDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error. Falla en el envio de comando:";
                else
                    return "Erro, falha ao enviar comando:";
            }
        }

        /// <summary>
        /// The "OFF LINE" part is the same in both languages and written in capitals.
        /// </summary>
        public static string ErroVG_modulo_OFF_LINE
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error, módulo OFF LINE";
                else
                    return "Erro, módulo OFF LINE";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string ErroVG_sem_resposta_do_equipamento_remotoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error, sin respuesta del equipamiento remoto.";
                else
                    return "Erro, sem resposta do equipamento remoto.";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string ErroVG_senha_incorretaPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error, contraseña incorrecta.";
                else
                    return "Erro, senha incorreta.";
            }
        }

        /// <summary>
        /// Ends with a colon; the Spanish text begins with "Erro", the same first word as the
        /// Portuguese one.
        /// </summary>
        public static string Erro_ao_abrir_a_porta_serialDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Erro al abrir la interfaz en serie:";
                else
                    return "Erro ao abrir a porta serial:";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Erro_nao_reconhecidoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error desconocido.";
                else
                    return "Erro não reconhecido.";
            }
        }

        /// <summary>
        /// Ends with a colon so a command or error detail can follow directly.
        /// </summary>
        public static string Erro_na_execucao_do_comandoDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error en la execución del comando:";
                else
                    return "Erro na execução do comando:";
            }
        }

        /// <summary>
        /// No trailing punctuation, unlike the other authentication texts that end with a period.
        /// </summary>
        public static string Erro_na_resposta_da_autenticacao
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Error en la respuesta de autenticación";
                else
                    return "Erro na resposta da autenticação";
            }
        }



        /// <summary>
        /// Plain imperative with no punctuation.
        /// </summary>
        public static string Escolha_o_equipamento
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Elija el equipamiento";
                else
                    return "Escolha o equipamento";
            }
        }

        /// <summary>
        /// Keeps the abbreviation "p/" in both languages; the sequence number 2 is part of the
        /// literal, not a placeholder.
        /// </summary>
        public static string Eventos_pBR_a_Sequencia_2
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Eventos p/ la Secuencia 2";
                else
                    return "Eventos p/ a Sequência 2";
            }
        }

        /// <summary>
        /// Same as Eventos_pBR_a_Sequencia_2 with a restore word added; the 2 is fixed text.
        /// </summary>
        public static string Eventos_Restauro_pBR_a_Sequencia_2
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Eventos de Restauración p/ la Secuencia 2";
                else
                    return "Eventos Restauro p/ a Sequência 2";
            }
        }

        /// <summary>
        /// Category word first, then the E5xx and R5xx families in parentheses.
        /// </summary>
        public static string Exclusao_APEventos_com_codigo_E5xx_ou_R5xxFP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Exclusión (Eventos con código E5xx o R5xx)";
                else
                    return "Exclusão (Eventos com código E5xx ou R5xx)";
            }
        }

        /// <summary>
        /// Bare word with no punctuation.
        /// </summary>
        public static string Falha
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Falla";
                else
                    return "Falha";
            }
        }

        /// <summary>
        /// Category word first, then the E3xx and R3xx families; the Spanish text uses "com", the
        /// same spelling as the Portuguese.
        /// </summary>
        public static string Falhas_APEventos_com_codigo_E3xx_ou_R3xxFP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Fallas (Eventos com código E3xx o R3xx)";
                else
                    return "Falhas (Eventos com código E3xx ou R3xx)";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Falha_ao_executar_o_comandoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Falla en la execución del comando.";
                else
                    return "Falha ao executar o comando.";
            }
        }

        /// <summary>
        /// Ends with a colon so a file name or error text can follow directly.
        /// </summary>
        public static string Falha_ao_salvar_arquivoDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Falla al guardar el archivo:";
                else
                    return "Falha ao salvar arquivo:";
            }
        }

        /// <summary>
        /// Ends with "!" in both languages.
        /// </summary>
        public static string Falha_ao_tentar_identificar_o_Tipo_de_EquipamentoEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Falla al identificar el tipo de equipamiento!";
                else
                    return "Falha ao tentar identificar o Tipo de Equipamento!";
            }
        }

        /// <summary>
        /// Same meaning as Falha_ao_executar_o_comandoPT but with no trailing period.
        /// </summary>
        public static string Falha_na_execucao_do_comando
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Falla en la execución del comando";
                else
                    return "Falha na execução do comando";
            }
        }

        /// <summary>
        /// Ends with a colon so an error detail can follow directly.
        /// </summary>
        public static string Falha_na_senha_de_downloadDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Falla en la contraseña de descarga:";
                else
                    return "Falha na senha de download:";
            }
        }

        /// <summary>
        /// No trailing punctuation in either language.
        /// </summary>
        public static string Falha_no_recebimento_dos_eventos
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Falla al recibir eventos";
                else
                    return "Falha no recebimento dos eventos";
            }
        }

        /// <summary>
        /// Plain phrase with no punctuation.
        /// </summary>
        public static string Fim_da_programacao
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Fin de la configuración";
                else
                    return "Fim da programação";
            }
        }

        /// <summary>
        /// Plain label; Spanish and Portuguese differ only in the accented ending.
        /// </summary>
        public static string Formato_de_Comunicacao
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Formato de Comunicación";
                else
                    return "Formato de Comunicação";
            }
        }

        /// <summary>
        /// {0} sits right after the first word; string.Format(text, 12) under PTBR gives "Função 12
        /// não pode ser lida!".
        /// </summary>
        public static string Funcao_X_nao_pode_ser_lidaEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Función {0} no se puede leer!";
                else
                    return "Função {0} não pode ser lida!";
            }
        }

        /// <summary>
        /// Same layout as the read variant; string.Format(text, 12) under PTBR gives "Função 12 não
        /// pode ser programada!".
        /// </summary>
        public static string Funcao_X_nao_pode_ser_programadaEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Función {0} no se puede grabar!";
                else
                    return "Função {0} não pode ser programada!";
            }
        }

        /// <summary>
        /// Plain label with no punctuation.
        /// </summary>
        public static string Ganho_na_Recepcao
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Ganancia en la recepción";
                else
                    return "Ganho na Recepção";
            }
        }

        /// <summary>
        /// Plain label; compare Ganho_na_Recepcao, which uses a different last word.
        /// </summary>
        public static string Ganho_na_Receptora
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Ganancia de la receptora";
                else
                    return "Ganho na Receptora";
            }
        }

        /// <summary>
        /// Both branches return the same word.
        /// </summary>
        public static string Habilitado
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Habilitado";
                else
                    return "Habilitado";
            }
        }

        /// <summary>
        /// Spanish drops the word for "current" that the Portuguese text contains.
        /// </summary>
        public static string Hora_atual_do_sistema
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Hora del sistema";
                else
                    return "Hora atual do sistema";
            }
        }

        /// <summary>
        /// "ID_ISEP" with its underscore appears unchanged in both texts; the Spanish text drops
        /// the accents.
        /// </summary>
        public static string ID_ISEP_como_numero_da_conta_no_teste_periodico
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "ID_ISEP como numero de cuenta en la prueba periodica";
                else
                    return "ID_ISEP como número da conta no teste periódico";
            }
        }

        /// <summary>
        /// Both branches return the same literal; string.Format(text, 3) replaces {0} at the end
        /// with "3".
        /// </summary>
        public static string ID_ISEP_Servidor_EVVEREX_X
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "ID ISEP Servidor EVVEREX {0}";
                else
                    return "ID ISEP Servidor EVVEREX {0}";
            }
        }

        /// <summary>
        /// "03" is fixed text in both languages, not a placeholder.
        /// </summary>
        public static string Ignorando_status_vindo_pelo_SERVICO_03
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Ignorando el status recibido via el SERVICIO 03";
                else
                    return "Ignorando status vindo pelo SERVIÇO 03";
            }
        }

        /// <summary>
        /// Ends with "!" in both languages.
        /// </summary>
        public static string Impossivel_gerar_este_CampoEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Imposible generar este Campo!";
                else
                    return "Impossível gerar este Campo!";
            }
        }

        /// <summary>
        /// The limit 8 is written into the text in both languages; nothing here enforces it.
        /// </summary>
        public static string Mais_que_8_meios_de_comunicacaoVG_facilidade_nao_suportadaEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Más de 8 vías de comunicación, característica no soportada!";
                else
                    return "Mais que 8 meios de comunicação, facilidade não suportada!";
            }
        }

        /// <summary>
        /// Plain label with no punctuation.
        /// </summary>
        public static string Mascara_de_Rede
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Máscara de Red";
                else
                return "Máscara de Rede";
            }
        }

        /// <summary>
        /// Both branches return the same text.
        /// </summary>
        public static string Modem_Generico
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Modem Genérico";
                else
                    return "Modem Genérico";
            }
        }

        /// <summary>
        /// Plain label; the Spanish text uses "con Buffer" where Portuguese uses a single word.
        /// </summary>
        public static string Modo_bufferizado
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Modo con Buffer";
                else
                    return "Modo bufferizado";
            }
        }

        /// <summary>
        /// Plain label; only the accented ending differs.
        /// </summary>
        public static string Modo_de_Operacao
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Modo de Operación";
                else
                    return "Modo de Operação";
            }
        }

        /// <summary>
        /// Ends with a period in both languages; the Spanish text is split into two sentences.
        /// </summary>
        public static string Modulo_nao_respondeuVG_abortado_por_timeoutPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Sin respuesta del módulo. Finalizado después del tiempo de espera.";
                else
                    return "Módulo não respondeu, abortado por timeout.";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Modulo_nao_suporta_o_TIPO_de_SERVICO_requisitadoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Módulo no tiene soporto para el servicio solicitado.";
                else
                    return "Módulo não suporta o TIPO de SERVIÇO requisitado.";
            }
        }

        /// <summary>
        /// Ends with a period; the Portuguese text uses "(s)" and "(ões)" for optional plurals, the
        /// Spanish one uses the plural directly.
        /// </summary>
        public static string Nao_conseguiu_programar_algumaAPsFP_funcaoAPoesFPPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "No fue posible grabar algunas funciones.";
                else
                    return "Não conseguiu programar alguma(s) função(ões).";
            }
        }

        /// <summary>
        /// No trailing punctuation in either language.
        /// </summary>
        public static string Nao_esta_logado_e_recebi_mais_de_um_SERVICO_no_mesmo_pacote
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "No conectado. Más de un servicio recibido en el mismo paquete.";
                else
                    return "Não está logado e recebi mais de um SERVIÇO no mesmo pacote";
            }
        }

        /// <summary>
        /// The numbers 0 and 1 are fixed text; the Spanish text lists them in the order 1, 0.
        /// </summary>
        public static string Nao_esta_logado_e_recebi_SERVICO_diferente_de_0_ou_1
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "No conectado. Servicio recibido es diferente de 1 o 0.";
                else
                    return "Não está logado e recebi SERVICO diferente de 0 ou 1";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Nao_foi_possivel_se_conectar_a_porta_serialPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "No es posible conectar se a la interfaz en serie.";
                else
                    return "Não foi possível se conectar à porta serial.";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Nao_ha_informacoes_a_salvarPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "No hay datos para grabar.";
                else
                    return "Não há informações a salvar.";
            }
        }

        /// <summary>
        /// Ends with "!" in both languages.
        /// </summary>
        public static string Nao_oferece_suporte_para_a_leitura_de_funcoes_deste_PerifericoEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "El equipamiento no permite lectura de funciones!";
                else
                    return "Não oferece suporte para a leitura de funções deste Periférico!";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Obtenha_com_o_fabricante_o_software_corretoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Solicitar para el fabricante, el software adecuado.";
                else
                    return "Obtenha com o fabricante o software correto.";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Online_com_o_equipamento_remotoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Conectado con el equipamiento remoto.";
                else
                    return "Online com o equipamento remoto.";
            }
        }

        /// <summary>
        /// Two placeholders in the same order in both languages; string.Format(text, "A", "B")
        /// under PTBR gives "O equipamento que você está tentando conectar não é um 'A', mas sim um
        /// 'B'.".
        /// </summary>
        public static string O_equipamento_que_voce_esta_tentando_conectar_nao_e_um_X_mas_sim_um_YPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "El equipo de la conexión no es '{0}'. Se trata de '{1}'.";
                else
                    return "O equipamento que você está tentando conectar não é um '{0}', mas sim um '{1}'.";
            }
        }

        /// <summary>
        /// The value goes right after "Checksum="; string.Format(text, 17) under PTBR gives "Pacote
        /// descartado! Checksum=17".
        /// </summary>
        public static string Pacote_descartadoEX_ChecksumIGX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Paquete descartado! Checksum={0}";
                else
                    return "Pacote descartado! Checksum={0}";
            }
        }

        /// <summary>
        /// No trailing punctuation in either language.
        /// </summary>
        public static string Pacote_duplicado_descartado
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Paquete duplicado descartado";
                else
                    return "Pacote duplicado descartado";
            }
        }

        /// <summary>
        /// Single word, differing in both spelling and accent between languages.
        /// </summary>
        public static string Padrao
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Estándar";
                else
                    return "Padrão";
            }
        }

        /// <summary>
        /// {0} goes at the end; string.Format(text, 1) under ES gives "PIN del SIM CARD 1".
        /// </summary>
        public static string PIN_do_SIM_CARD_X
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "PIN del SIM CARD {0}";
                else
                    return "PIN do SIM CARD {0}";
            }
        }

        /// <summary>
        /// Ends with a colon so a port name can be appended directly.
        /// </summary>
        public static string Porta_serialDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Interfaz en serie:";
                else
                    return "Porta serial:";
            }
        }

        /// <summary>
        /// {0} goes at the end; string.Format(text, 2) replaces it with "2"; the Spanish text also
        /// begins with "Porta".
        /// </summary>
        public static string Porta_TCP_do_Servidor_EVVEREX_X
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Porta TCP del Servidor EVVEREX {0}";
                else
                    return "Porta TCP do Servidor EVVEREX {0}";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Por_favor_insira_a_senha_de_downloadPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Por favor, digitar la contraseña para descarga.";
                else
                    return "Por favor insira a senha de download.";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Por_favor_selecione_uma_porta_serialPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Por favor, elija una interfaz en serie.";
                else
                    return "Por favor selecione uma porta serial.";
            }
        }

        /// <summary>
        /// Ends with a period in both languages.
        /// </summary>
        public static string Por_favor_selecione_um_tipo_de_equipamentoPT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Por favor, elejir el tipo del equipamiento.";
                else
                    return "Por favor selecione um tipo de equipamento.";
            }
        }

        /// <summary>
        /// Both branches return the same word.
        /// </summary>
        public static string Programar
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Programar";
                else
                    return "Programar";
            }
        }

        /// <summary>
        /// The limit 8 is fixed text in both languages; this getter enforces nothing.
        /// </summary>
        public static string Recebido_mais_de_8_particoesVG_facilidade_nao_suportadaEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Recibido más de 8 particiones, característica no soportada!";
                else
                    return "Recebido mais de 8 partições, facilidade não suportada!";
            }
        }

        /// <summary>
        /// Same layout as the partitions text, with the 8 again fixed in the literal.
        /// </summary>
        public static string Recebido_mais_que_8_fontesVG_facilidade_nao_suportadaEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Recibido más de 8 fuentes, característica no soportada!";
                else
                    return "Recebido mais que 8 fontes, facilidade não suportada!";
            }
        }

        /// <summary>
        /// The Spanish literal contains escaped double quotes, so the returned Spanish text
        /// includes " characters around the quoted phrase; the Portuguese one has none.
        /// </summary>
        public static string Recebido_status_de_saida_superior_a_256VG_facilidade_nao_suportadaEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Recibido \"status de salida\" superior a 256, característica no soportada!";
                else
                    return "Recebido status de saída superior a 256, facilidade não suportada!";
            }
        }

        /// <summary>
        /// Same as the output-status text with "zona" in place of the output word; again only the
        /// Spanish text carries literal double quotes.
        /// </summary>
        public static string Recebido_status_de_zona_superior_a_256VG_facilidade_nao_suportadaEX
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Recebido \"status de zona\" superior a 256, característica no soportada!";
                else
                    return "Recebido status de zona superior a 256, facilidade não suportada!";
            }
        }

        /// <summary>
        /// No trailing punctuation; the service word is in capitals in both languages.
        /// </summary>
        public static string Recepcao_de_SERVICO_nao_suportado
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "SERVICIO recibido no es soportado";
                else
                    return "Recepção de SERVIÇO não suportado";
            }
        }

        /// <summary>
        /// Plain phrase with no punctuation.
        /// </summary>
        public static string Requisitando_Calendario
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Solicitando el Calendario";
                else
                    return "Requisitando Calendário";
            }
        }

        /// <summary>
        /// Plain phrase; "Status" is the same word in both languages.
        /// </summary>
        public static string Requisitando_Status
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Solicitando el Status";
                else
                    return "Requisitando Status";
            }
        }

        /// <summary>
        /// Ends with "..." in both languages.
        /// </summary>
        public static string Retransmitindo3P
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Enviando de nuevo...";
                else
                    return "Retransmitindo...";
            }
        }

        /// <summary>
        /// Both texts end with "?"; only the Spanish one opens the question with "¿".
        /// </summary>
        public static string RetransmitindoPT_Senha_erradaIN
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Enviando de nuevo. ¿Contraseña incorrecta?";
                else
                    return "Retransmitindo. Senha errada?";
            }
        }

        /// <summary>
        /// Both branches return the same word.
        /// </summary>
        public static string Salvar
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Salvar";
                else
                    return "Salvar";
            }
        }

        /// <summary>
        /// Salvar plus a question mark; the Spanish text also opens with "¿".
        /// </summary>
        public static string SalvarIN
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "¿Salvar?";
                else
                    return "Salvar?";
            }
        }

        /// <summary>
        /// Plain phrase with no punctuation.
        /// </summary>
        public static string Sem_erros
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Sin errores";
                else
                    return "Sem erros";
            }
        }

        /// <summary>
        /// Ends with "..." in both languages after a comma-separated pair of clauses.
        /// </summary>
        public static string Senha_corretaVG_Requisitando_informacoes_da_central3P
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Contraseña correcta, solicitando informaciones del panel...";
                else
                    return "Senha correta, Requisitando informações da central...";
            }
        }

        /// <summary>
        /// Ends with a colon so a password field or value can follow directly.
        /// </summary>
        public static string Senha_de_DownloadDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Contraseña para descargar:";
                else
                    return "Senha de Download:";
            }
        }

        /// <summary>
        /// {0} goes at the end; string.Format(text, 2) under PTBR gives "Senha GPRS SIM CARD 2".
        /// </summary>
        public static string Senha_GPRS_SIM_CARD_X
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Contraseña GPRS SIM CARD {0}";
                else
                    return "Senha GPRS SIM CARD {0}";
            }
        }

        /// <summary>
        /// {0} goes at the end; string.Format(text, 1) under ES gives "Secuencia de Comunicación
        /// 1".
        /// </summary>
        public static string Sequencia_de_Comunicacao_X
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Secuencia de Comunicación {0}";
                else
                    return "Sequência de Comunicação {0}";
            }
        }

        /// <summary>
        /// Plain label; "DNS" is the same in both languages.
        /// </summary>
        public static string Servidor_de_DNS_Primario
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Servidor del DNS Primario";
                else
                    return "Servidor de DNS Primário";
            }
        }

        /// <summary>
        /// Same layout as the primary server label, with the secondary word in place.
        /// </summary>
        public static string Servidor_de_DNS_Secundario
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Servidor del DNS Secundario";
                else
                    return "Servidor de DNS Secundário";
            }
        }

        /// <summary>
        /// Ends with a colon so a status value can be appended directly.
        /// </summary>
        public static string Status_da_serialDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Status Interfaz en serie:";
                else
                    return "Status da serial:";
            }
        }

        /// <summary>
        /// Single word; Spanish and Portuguese share no letters at the start.
        /// </summary>
        public static string Sucesso
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Éxito";
                else
                    return "Sucesso";
            }
        }

        /// <summary>
        /// Category word first, then the E6xx and R6xx families in parentheses.
        /// </summary>
        public static string Testes_APEventos_com_codigo_E6xx_ou_R6xxFP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Pruebas (Eventos con código E6xx o R6xx)";
                else
                    return "Testes (Eventos com código E6xx ou R6xx)";
            }
        }

        /// <summary>
        /// The two languages phrase this differently; Spanish describes accepting an incorrect
        /// checksum, Portuguese keeps the words "Testes Permite".
        /// </summary>
        public static string Testes_Permite_checksum_do_contact_id_esteja_incorreto
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Aceptar un checksum incorrecto en un evento contact id";
                else
                    return "Testes Permite checksum do contact id esteja incorreto";
            }
        }

        /// <summary>
        /// Plain phrase with no punctuation.
        /// </summary>
        public static string Teste_de_loop_da_central
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Prueba de la conexión al panel";
                else
                    return "Teste de loop da central";
            }
        }

        /// <summary>
        /// Ends with a colon so an equipment type can be appended directly.
        /// </summary>
        public static string Tipo_de_equipamentoDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Tipo del equipamiento:";
                else
                    return "Tipo de equipamento:";
            }
        }

        /// <summary>
        /// "315Hz" is fixed in both languages; Spanish adds a hyphen before it.
        /// </summary>
        public static string Tom_de_Discar_315Hz
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Tono de marcación - 315Hz";
                else
                    return "Tom de Discar 315Hz";
            }
        }

        /// <summary>
        /// {0} goes at the end; string.Format(text, 1) under PTBR gives "Usuário GPRS SIM CARD 1".
        /// </summary>
        public static string Usuario_GPRS_SIM_CARD_X
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Usuario GPRS SIM CARD {0}";
                else
                    return "Usuário GPRS SIM CARD {0}";
            }
        }

        /// <summary>
        /// Ends with a colon so a version number can be appended directly.
        /// </summary>
        public static string Versao_do_protocolo_nao_suportadaDP
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "Versión del protocolo no soportada:";
                else
                    return "Versão do protocolo não suportada:";
            }
        }

        /// <summary>
        /// {0} starts the sentence; string.Format(text, 300) under PTBR gives "300 não é uma
        /// entrada válida. Especifique um valor entre 1 e 255.", but this getter checks no range
        /// itself.
        /// </summary>
        public static string X_nao_e_uma_entrada_validaPT_Especifique_um_valor_entre_1_e_255PT
        {
            get
            {
                if (Strings.linguagem == Strings.LINGUAGEM.ES)
                    return "{0} no es valida. Elegir un valor entre 1 y 255.";
                else
                    return "{0} não é uma entrada válida. Especifique um valor entre 1 e 255.";
            }
        }
	
	
	
	


        #endregion
    }
}
