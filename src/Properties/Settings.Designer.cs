namespace GestaoFinanceira.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "18.5.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ManterSessaoIniciada
        {
            get
            {
                return ((bool)(this["ManterSessaoIniciada"]));
            }
            set
            {
                this["ManterSessaoIniciada"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EmailUtilizador
        {
            get
            {
                return ((string)(this["EmailUtilizador"]));
            }
            set
            {
                this["EmailUtilizador"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DiaInicioCiclo
        {
            get
            {
                return ((int)(this["DiaInicioCiclo"]));
            }
            set
            {
                this["DiaInicioCiclo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ConfiguracaoInicialConcluida
        {
            get
            {
                return ((bool)(this["ConfiguracaoInicialConcluida"]));
            }
            set
            {
                this["ConfiguracaoInicialConcluida"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NomeUtilizador
        {
            get
            {
                return ((string)(this["NomeUtilizador"]));
            }
            set
            {
                this["NomeUtilizador"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PasswordUtilizador
        {
            get
            {
                return ((string)(this["PasswordUtilizador"]));
            }
            set
            {
                this["PasswordUtilizador"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EUR")]
        public string MoedaPrincipal
        {
            get
            {
                return ((string)(this["MoedaPrincipal"]));
            }
            set
            {
                this["MoedaPrincipal"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("pt-PT")]
        public string Idioma
        {
            get
            {
                return ((string)(this["Idioma"]));
            }
            set
            {
                this["Idioma"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NaoMostrarAvisoModoHistorico
        {
            get
            {
                return ((bool)(this["NaoMostrarAvisoModoHistorico"]));
            }
            set
            {
                this["NaoMostrarAvisoModoHistorico"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AvaliacaoAppEnviada
        {
            get
            {
                return ((bool)(this["AvaliacaoAppEnviada"]));
            }
            set
            {
                this["AvaliacaoAppEnviada"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NaoMostrarAvaliacaoApp
        {
            get
            {
                return ((bool)(this["NaoMostrarAvaliacaoApp"]));
            }
            set
            {
                this["NaoMostrarAvaliacaoApp"] = value;
            }
        }
    }
}
