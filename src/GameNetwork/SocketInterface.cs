using System;

namespace GameNetwork 
{
	/// <summary>
	/// Request handler
	/// </summary>
	/// <param name="req">request</param>
	public delegate void MsgRequestHandler<T>(T req);

	/// <summary>
	/// Respose handler
	/// </summary>
	/// <param name="resp">message</param>
	public delegate void MsgResponseHandler(Sproto.SprotoTypeBase resp);


	// for net thread
	/// <summary>
	/// Encrypt or decrypt data
	/// </summary>
	/// <param name="data">data</param>
	public delegate byte[] EncryptFun(byte[] data);

	/// <summary>
	/// Socket interface
	/// </summary>
	public interface ISocketClient
	{
		/// <summary>
		/// Initialize
		/// </summary>
		void OnInit(GameNetwork.EncryptFun encrypt, GameNetwork.EncryptFun decrypt, System.Action socketBroken);
		/// <summary>
		/// Remove
		/// </summary>
		void OnRemove();
		/// <summary>
		/// Set max byte size of each received msg.
		/// </summary>
		/// <param name="maxSize">Max size</param>
		void SetRecvMaxSize(int maxSize);
		/// <summary>
		/// Send connect request
		/// </summary>
		/// <param name="ip">IP address</param>
		/// <param name="port">Port</param>
		void SendConnect(string ip, string port);
		/// <summary>
		/// Close
		/// </summary>
		void Close();

		/// <summary>
		/// Send message bytes
		/// </summary>
		/// <param name="bytes">Bytes</param>
		void SendMessageSync(byte[] bytes);

		/// <summary>
		/// Is it connected?
		/// </summary>
		/// <returns><c>true</c>, if connected, <c>false</c> otherwise.</returns>
		bool IsConnected();
    }



	/// <summary>
	/// Net code
	/// </summary>
	public enum NetCode
	{
        未知错误,
		/// <summary>
		/// Connect success
		/// </summary>
		连接成功,
		/// <summary>
		/// Connection failed
		/// </summary>
		连接失败,
		/// <summary>
		/// Connection closed
		/// </summary>
		连接关闭,
		/// <summary>
		/// Disconnected actively
		/// </summary>
		主动断开,
		/// <summary>
		/// Message reading failure
		/// </summary>
		消息读取失败
	}

	
}
