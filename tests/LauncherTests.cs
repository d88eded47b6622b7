/*
 * Runs the Launcher's Main by reflection in a fresh temporary working folder and checks what it
 * leaves behind. When the workbook is present, the test reads Main's static Excel fields and
 * checks their properties. When it is absent, a timer catches the message box Main shows and
 * records its text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class LauncherTests
{
    private static readonly Type programa = Assembly.Load("Launcher").GetType("Program");

    //Roda Main numa pasta temporária nova, com o arquivo do livro se pedido
    private static void RodarMain(bool comLivro)
    {
        string pasta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(pasta);
        if (comLivro)
        {
            // Empty content is enough, because the stub's Open only needs to read the file.
            File.WriteAllText(Path.Combine(pasta, @"C:\Citadino 2016\Tabela Citadino 2016.xlsm"), "");
        }
        string anterior = Environment.CurrentDirectory;
        Environment.CurrentDirectory = pasta;
        try
        {
            // Invoke with no arguments only fits a parameterless Main. The finally block restores
            // the working folder even if Main throws.
            programa.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
        finally
        {
            Environment.CurrentDirectory = anterior;
        }
    }

    private static T Campo<T>(object objeto, Type tipo, string nome)
    {
        return (T)tipo.GetField(nome, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).GetValue(objeto);
    }

    [Fact]
    public void AbreOLivroComMacrosNoExcelVisivel()
    {
        RodarMain(true);

        Excel.Application excel = Campo<Excel.Application>(null, programa, "oExcel");
        Excel.Workbook livro = Campo<Excel.Workbook>(null, programa, "oBook");
        Assert.True(excel.Visible);
        Assert.Equal(1, excel.AutomationSecurity);
        // The check uses EndsWith because the stub stores FullName through Path.GetFullPath, which
        // makes it absolute.
        Assert.EndsWith(@"C:\Citadino 2016\Tabela Citadino 2016.xlsm", livro.FullName);
        Assert.False(livro.ReadOnly);
    }

    [Fact]
    public void SemOLivroPedeParaCopiarAPasta()
    {
        string texto = null;
        // A Forms timer ticks on the message loop that the modal box pumps, so it fires while Main
        // waits. Closing the box lets Main return.
        Timer relogio = new Timer { Interval = 200 };
        relogio.Tick += (s, e) =>
        {
            if (Application.OpenForms.Count > 0)
            {
                Form caixa = Application.OpenForms[0];
                texto = Campo<string>(caixa, caixa.GetType(), "msgbox_text");
                caixa.Close();
            }
        };
        relogio.Start();

        RodarMain(false);
        relogio.Stop();

        Assert.Equal("Para executar o arquivo, COPIE TODA pasta do Citadino 2016 no Disco C", texto);
    }
}
