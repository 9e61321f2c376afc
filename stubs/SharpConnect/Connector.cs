/*
 * Stand-in for the SharpConnect client library, written from its callers: a plain TCP client that
 * sends and reads one message a line. Sending and reading do nothing while it is not connected.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace SharpConnect {

	public class Connector {
		public string res = string.Empty;
		TcpClient cliente;
		NetworkStream fluxo;
		string recebido = string.Empty;

		public string fnConnectResult(string ip, int porta, string usuario){
			try {
				cliente = new TcpClient(ip, porta);
				cliente.NoDelay = true;
				fluxo = cliente.GetStream();
				return "Conectado a " + ip + ":" + porta + " como " + usuario;
			}
			catch(SocketException e){
				return "Falha ao conectar a " + ip + ":" + porta + " como " + usuario + ": " + e.Message;
			}
		}
		public void fnPacketTest(string mensagem){
			byte[] dados = Encoding.UTF8.GetBytes(mensagem + "\n");
			fluxo?.Write(dados, 0, dados.Length);
		}
		// Reads a waiting reply into res without blocking; res is empty when none is complete.
		public void Rotina(){
			byte[] buffer = new byte[4096];
			while(fluxo != null && fluxo.DataAvailable)
				recebido += Encoding.UTF8.GetString(buffer, 0, fluxo.Read(buffer, 0, buffer.Length));
			int fim = recebido.IndexOf('\n');
			res = fim < 0 ? string.Empty : recebido.Substring(0, fim);
			recebido = recebido.Substring(fim + 1);
		}
		public void fnDisconnect(){
			cliente?.Close();
		}
	}
}
