/*
 * Runs TesteCallContext against Treinador, started as a child process, until the trainer's answers
 * set Offspring.forca to -1. A second test runs with no server: the connection failure is printed,
 * and three frames still produce two C messages after a newline.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// J9: the trainer client, against the trainer's stand-in on this machine.
public class TesteTreinador {

	[Fact]
	public void RespostasDoTreinadorDefinemAForca(){
		ProcessStartInfo inicio = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Treinador.dll"));
		inicio.RedirectStandardOutput = true;
		using(Process treinador = Process.Start(inicio)){
			try {
				// Reading the first line waits until the server prints that it is listening, so
				// the client does not connect too early.
				treinador.StandardOutput.ReadLine();
				TesteCenas.Roda("TesteCallContext", 0, 0);
				Offspring offspring = TesteCenas.Acha("LeftArm").GetComponent<Offspring>();
				offspring.transform.localRotation = Quaternion.Euler(0, 0, 270);
				// This allows up to 500 frames, 5 ms apart, for the replies to arrive.
				for(int i=0; i<500 && offspring.forca != -1; i++){
					Motor.Quadro("");
					Thread.Sleep(5);
				}
				Motor.Encerra();
				Assert.Equal(-1, offspring.forca);
			}
			finally {
				treinador.Kill();
				treinador.WaitForExit();
			}
		}
	}

	[Fact]
	public void SemTreinadorAConexaoFalhaEOsQuadrosSeguem(){
		string saida = TesteCenas.Roda("TesteCallContext", 0, 3);
		Assert.Contains("Falha ao conectar a 127.0.0.1:10000", saida);
		Assert.Equal(2, saida.Split("\nC!").Length - 1);
	}
}
