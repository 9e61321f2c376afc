/*
 * Runs TesteExeExterno with and without a NotePad.exe on PATH. When it is found, the first line
 * shows Status = Running and the frame lasts at least 1.9 s. When it is missing, a Win32Exception
 * is logged, naming the file on exactly one line, and the frames go on.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// J10: the outside program, with the stand-in for NotePad.exe found on PATH.
public class TesteProgramaExterno {

	[Fact]
	public void StartAcompanhaOProgramaAteEleTerminar(){
		string caminho = Environment.GetEnvironmentVariable("PATH");
		Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs")) + ":" + caminho);
		Stopwatch relogio = Stopwatch.StartNew();
		string saida = TesteCenas.Roda("TesteExeExterno", 0, 1);
		Environment.SetEnvironmentVariable("PATH", caminho);
		Assert.StartsWith("Status = Running\n", saida);
		Assert.InRange(relogio.Elapsed.TotalSeconds, 1.9, 10);
	}

	[Fact]
	public void SemOProgramaOErroERegistradoEOsQuadrosSeguem(){
		string saida = TesteCenas.Roda("TesteExeExterno", 0, 3);
		Assert.StartsWith("System.ComponentModel.Win32Exception", saida);
		Assert.Single(saida.Split('\n'), linha => linha.Contains("'NotePad.exe'"));
	}
}
