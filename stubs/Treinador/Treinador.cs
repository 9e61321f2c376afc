/*
 * Stand-in for the outside trainer that TesteCallContext talks to: a small console server on 127.0.0.1
 * (port 10000, or its argument), one message a line. It learns from each T message (the state, then its
 * three targets) and answers each C message with F!a!b!c!, the targets of the nearest state learnt so
 * far (0s before any). It serves until stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class Treinador {

	const int camposEstado = 14;
	static List<KeyValuePair<float[], string[]>> aprendidos = new List<KeyValuePair<float[], string[]>>();

	public static void Main(string[] args){
		TcpListener servidor = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 10000);
		servidor.Start();
		Console.WriteLine("Treinador ouvindo em " + servidor.LocalEndpoint);
		while(true){
			TcpClient cliente = servidor.AcceptTcpClient();
			new Thread(() => Atende(cliente)).Start();
		}
	}
	static void Atende(TcpClient cliente){
		cliente.NoDelay = true;
		using(StreamReader leitor = new StreamReader(cliente.GetStream())){
			StreamWriter escritor = new StreamWriter(cliente.GetStream()) { AutoFlush = true };
			string linha;
			while((linha = leitor.ReadLine()) != null){
				string[] campos = linha.Split('!');
				float[] estado = campos.Skip(1).Take(camposEstado).Select(float.Parse).ToArray();
				lock(aprendidos){
					if(campos[0] == "T")
						aprendidos.Add(new KeyValuePair<float[], string[]>(estado, campos.Skip(1 + camposEstado).Take(3).ToArray()));
					else if(campos[0] == "C")
						escritor.WriteLine("F!" + string.Join("!", Alvos(estado)) + "!");
				}
			}
		}
	}
	static string[] Alvos(float[] estado){
		if(aprendidos.Count == 0)
			return new[] { "0", "0", "0" };
		return aprendidos.MinBy(a => a.Key.Zip(estado, (x, y) => (x - y) * (x - y)).Sum()).Value;
	}
}
