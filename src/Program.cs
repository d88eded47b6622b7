using System;
using System.IO;//Para File.Exists e ler arquivos texto
using System.Windows.Forms;//Para messagebox. É necessário adicionar a biblioteca manual no explorer processo
                           //https://msdn.microsoft.com/en-us/library/System.Windows.Forms.Messagebox(v=vs.110).aspx

using System.Reflection;//Necessário para acessar o Excel por late binding



static class Program
{
    //Variáveis globais
    private static object oExcel = null; //Objeto de aplicativo Excel
    private static object oBooks = null; //Objeto de livros Excel
    private static object oBook = null; //Objeto do livro em uso
    /// <summary>
    /// Stands for an omitted optional argument in late-bound calls.
    /// </summary>
    private static object oMissing = System.Reflection.Missing.Value;
    private static System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

    [STAThread]
    static void Main()
    {
        string caminhoDoArquivo = @"C:\Citadino 2016\Tabela Citadino 2016.xlsm";

        // The file check runs only after the application is found, so the missing-application
        // message takes precedence.
        if (ExcelEstaInstalado()==true){
                try
                {
                    if (File.Exists(caminhoDoArquivo) == true)
                    {
                        AbrirArquivo(caminhoDoArquivo);
                    }
                    else
                    {
                        MessageBox.Show("Para executar o arquivo, COPIE TODA pasta do Citadino 2016 no Disco C");
                    }

                }
                catch (IOException)
                {
                    MessageBox.Show("Erro de acesso ao arquivo. Verifique o arquivo de configuração ou as permissões de pasta");
                }
            }
            else
            {
                MessageBox.Show("Para executar o arquivo, coloque a pasta do Citadino 2016 no Disco C");
            }

        Application.Exit();
        
    }

    private static void AbrirArquivo(string caminhoDoArquivo)
    {
        //https://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.workbooks.open.aspx

        object oFilePath = caminhoDoArquivo;
       
        oExcel = Activator.CreateInstance(TipoDoExcel());
        // AutomationSecurity 1 lets the workbook's macros run when opened by automation; it must
        // be set before Open, or the workbook's own security setting applies.
        oExcel.GetType().InvokeMember("AutomationSecurity", BindingFlags.SetProperty, null, oExcel, new object[] { 1 }, ci);
        // Excel started through automation stays hidden unless Visible is set true, so the user
        // would see nothing open.
        oExcel.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, oExcel, new object[] { true }, ci);
        oBooks = oExcel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, oExcel, null, ci);

        //Abre o "arquivo"
        oBook = oBooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, oBooks, new object[] { /*0FileName*/oFilePath, /*1Update Links*/ oMissing, /*2ReadOnly*/ false}, ci);
    }

    private static Type TipoDoExcel()
    {
        //O Mono não tem ativação COM: usa a classe Excel.Application do Excel.dll ao lado do programa, se houver
        try
        {
            return Type.GetTypeFromProgID("Excel.Application");
        }
        catch (NotImplementedException)
        {
            return Type.GetType("Excel.Application, Excel");
        }
    }

    public static bool ExcelEstaInstalado()
    {
        // A null type means the ProgID is not registered, taken here as the spreadsheet
        // application not being installed; no instance is created by this check.
        Type tipo = TipoDoExcel();

        if (tipo == null)
        {
            return false;
        }
        return true;
    }

    
}
