/*
 * Runs the example's scenes through Motor frame by frame with Console captured, and checks each
 * script by what it prints, by the labels GUI.Label collected, by the display's text and colour
 * and by the bodies' velocities and poses. Roda builds a scene with Exemplo.Monta and feeds it one
 * key line per frame, and Acha looks objects up by name. All tests share Motor's static scene and
 * the redirected Console, which is why parallel runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Jobs J1 to J7, run through the host loop on the scenes that the example builds.
public class TesteCenas {

	/// <summary>
	/// Standard output and error go to one writer, so errors logged through Debug.LogError land in
	/// the same text as prints. The writer is never switched back, so each call replaces the
	/// previous capture.
	/// </summary>
	public static StringWriter Captura(){
		StringWriter saida = new StringWriter();
		Console.SetOut(saida);
		Console.SetError(saida);
		return saida;
	}
	/// <summary>
	/// Frames beyond the given key lines get an empty line, meaning no key held and no click.
	/// </summary>
	public static string Roda(string script, float numero, int quadros, params string[] teclas){
		StringWriter saida = Captura();
		Exemplo.Monta(script, numero);
		for(int i=0; i<quadros; i++)
			Motor.Quadro(i < teclas.Length ? teclas[i] : "");
		return saida.ToString();
	}
	/// <summary>
	/// Only Motor.cena is searched, so prefab parts removed by ComoPrefab are not found. First
	/// throws when no object has the name, and with duplicate names the earliest added wins.
	/// </summary>
	public static GameObject Acha(string nome){
		return Motor.cena.First(g => g.name == nome);
	}

	[Fact]
	public void IAAvaliaCadaCicloEMostraAPontuacao(){
		string saida = Roda("IA", 0, 1061);
		Agente agente = Acha("LeftArm").GetComponent<Agente>();
		// An angle under 10 scores (10-a)/10 and one over 350 scores (a-350)/10, so 5 and 355 each
		// give 0.5, while 180 gives 0.
		float esperado = agente.AnguloZ.Sum(a => a < 10 ? (10 - a) / 10 : a > 350 ? (a - 350) / 10 : 0);
		Assert.Equal(esperado, agente.Pontuacao, 2);
		// Splitting on the word and subtracting one counts its occurrences, so exactly two are
		// required.
		Assert.Equal(2, saida.Split("Acabou").Length - 1);
		Assert.Contains("Total: " + agente.Pontuacao + " Media" + agente.Pontuacao, saida);
		Assert.Matches(@"^\n0-[\d.]+\n0-" + agente.Pontuacao + "$", Acha("Display").GetComponent<TextMesh>().text);
	}

	[Theory]
	[InlineData(false, false, false, false, false, "white")]
	[InlineData(true, false, false, false, false, "yellow")]
	[InlineData(true, false, false, false, true, "red")]
	[InlineData(false, true, true, false, false, "cyan")]
	[InlineData(false, true, false, false, false, "green")]
	[InlineData(false, false, true, false, false, "blue")]
	[InlineData(false, false, false, true, false, "red")]
	public void AtualizaDisplayColoreConformeAsMudancas(bool preservacao, bool recombinacao, bool mutacao, bool completa, bool alterado, string cor){
		Roda("IA", 0, 1);
		Agente agente = Acha("LeftArm").GetComponent<Agente>();
		// The flags are set by hand after one frame, so the colour depends only on them and on the
		// command change below.
		agente.houvePreservacao = preservacao;
		agente.houveRecombinacao = recombinacao;
		agente.houveMutacao = mutacao;
		agente.houveMudancaCompleta = completa;
		if(alterado)
			agente.Comandos[0] += 1;
		agente.AtualizaDisplay();
		Assert.Equal(typeof(Color).GetProperty(cor).GetValue(null), Acha("Display").GetComponent<TextMesh>().color);
		// Whatever the colour, AtualizaDisplay must leave all four flags false.
		Assert.False(agente.houvePreservacao || agente.houveRecombinacao || agente.houveMutacao || agente.houveMudancaCompleta);
	}

	// J2 to J4: each key, or Nirvana's force, turns LeftArm about its own axis.
	[Theory]
	[InlineData("Greenday", 0, "T", 0, 10, 0, 10)]
	[InlineData("Greenday", 0, "Y", 0, -10, 0, 10)]
	[InlineData("Greenday", 0, "G", 0, 0, 1, 10)]
	[InlineData("Greenday", 0, "H", 0, 0, -1, 10)]
	[InlineData("Greenday", 0, "N", 1, 0, 0, 10)]
	[InlineData("Greenday", 0, "M", -1, 0, 0, 10)]
	[InlineData("Offspring", 0, "K", 0, 0, 0.09f, 0)]
	[InlineData("Offspring", 0, "L", 0, 0, -0.09f, 0)]
	[InlineData("Offspring2", 0, "K", 0, 0.09f, 0, 0)]
	[InlineData("Nirvana", 3, "K", 0.6f, 0, 0, 0)]
	public void TorqueGiraOBraco(string script, float numero, string tecla, float x, float y, float z, int linhas){
		// The key is held in all ten frames.
		string saida = Roda(script, numero, 10, Enumerable.Repeat(tecla, 10).ToArray());
		Vector3 velocidade = Acha("LeftArm").rigidbody.angularVelocity;
		// The tolerance is 0.001 on each axis; for example Nirvana with force 3 must end at 0.6 on
		// x.
		Assert.Equal(new[] { x, y, z }, new[] { velocidade.x, velocidade.y, velocidade.z }, (a, b) => Math.Abs(a - b) < 0.001f);
		// This counts non-empty output lines: ten for Greenday and none for the other scripts.
		Assert.Equal(linhas, saida.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
	}

	[Fact]
	public void QOTSAequilibrioCorrigeEReiniciaAPose(){
		string saida = Roda("QOTSAequilibrio", 0, 200);
		Assert.StartsWith("NORMAL\n7 0\n", saida);
		Assert.Contains("MENOR \n6.99 0\n", saida);
		QOTSAequilibrio equilibrio = Acha("LeftArm").GetComponent<QOTSAequilibrio>();
		float antes = equilibrio.estabilizador;
		// A z angle of 300 is set directly, bypassing the physics, to force the MAIOR branch in
		// the next frame.
		equilibrio.transform.localRotation = Quaternion.Euler(0, 0, 300);
		StringWriter maior = Captura();
		Motor.Quadro("");
		Assert.StartsWith("MAIOR \n", maior.ToString());
		Assert.Equal(antes + 0.01f, equilibrio.estabilizador);
		Assert.Equal(Quaternion.identity, equilibrio.transform.localRotation);
		equilibrio.transform.localRotation = Quaternion.Euler(0, 0, 10);
		// The velocity is zeroed first, so one frame's addition alone is measured.
		equilibrio.rigidbody.angularVelocity = Vector3.zero;
		Motor.Quadro("");
		// With z at 10 degrees, sin(PI/18) is sin 10°, about 0.1736. The 0.02 is Motor.passo, the
		// factor that ForceMode.Force applies, so with estabilizador at 7 the expected z is about
		// 0.164.
		Assert.Equal(equilibrio.estabilizador * (1 + MathF.Sin(MathF.PI / 18)) * 0.02f, equilibrio.rigidbody.angularVelocity.z, 4);
	}

	[Fact]
	public void InterfaceForcaSelecionaMusculoEAplicaOsSliders(){
		// Space is held in frame one, a click at (115,25) lands in frame two, and frame three is
		// empty.
		Roda("InterfaceForca", 0, 3, "Space", "115,25");
		// GUI.rotulos is cleared every frame, so this holds only the last frame's labels.
		Assert.Equal(new[] { "X", "Y", "Z", "125", "0", "0", "Spine1" }, GUI.rotulos);
		Assert.NotEqual(Vector3.zero, Acha("Spine1").rigidbody.angularVelocity);
		// Alternating Space with empty frames makes GetKeyDown fire five times, since a key only
		// counts as pressed when it was not held in the previous frame.
		for(int i=0; i<10; i++)
			Motor.Quadro(i % 2 == 0 ? "Space" : "");
		Assert.Equal("Spine", GUI.rotulos.Last());
	}

	[Fact]
	public void ControladorSelecionaOssoEEmpurra(){
		string saida = Roda("controlador", 0, 6, "Space", "W", "W", "W", "W", "W");
		Assert.Contains("Osso selecionado = Spine16", saida);
		// Monta places each bone at local y 1, so the five W frames must have moved Spine1 up by
		// 0.2.
		Assert.Equal(1.2, Acha("Spine1").transform.localPosition.y, 3);
		StringWriter erros = Captura();
		// This object has no Hips child; its Start runs in the next frame and must log the error.
		new GameObject("SemHips").AddComponent<controlador>();
		Motor.Quadro("");
		Assert.Contains("esqueleto nao encontrado!", erros.ToString());
	}
}
