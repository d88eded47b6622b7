// Stand-in para o Excel, que estas máquinas não têm: só o que o Launcher chama por late binding.
using System;
using System.IO;

namespace Excel
{
    public class Application
    {
        public int AutomationSecurity { get; set; }
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; }

        public Application()
        {
            Workbooks = new Workbooks(this);
        }
    }

    public class Workbooks
    {
        private readonly Application aplicativo;

        internal Workbooks(Application aplicativo)
        {
            this.aplicativo = aplicativo;
        }

        //Os valores padrão são necessários: a reflexão do Mono recusa Missing.Value num parâmetro sem padrão
        public Workbook Open(string FileName, object UpdateLinks = null, bool ReadOnly = false)
        {
            File.ReadAllBytes(FileName); //Arquivo ausente ou ilegível falha, como no Excel
            Workbook livro = new Workbook { FullName = Path.GetFullPath(FileName), ReadOnly = ReadOnly };
            //Esta linha faz as vezes da janela do Excel
            Console.WriteLine("Excel: aberto {0}; ReadOnly {1}, Visible {2}, AutomationSecurity {3}",
                livro.FullName, livro.ReadOnly, aplicativo.Visible, aplicativo.AutomationSecurity);
            return livro;
        }
    }

    public class Workbook
    {
        public string FullName { get; internal set; }
        public bool ReadOnly { get; internal set; }
    }
}
