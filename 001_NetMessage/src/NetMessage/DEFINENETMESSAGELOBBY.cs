/*
 * Contracts for messages that write themselves into a byte array or a client, and for messages
 * that read themselves back from bytes.
 */
using System.Runtime;
using Interface;
    
namespace NetMessage
{
	public interface I_MAKE_STREAM
	{
		int MakeByteStream(ref byte[] stream);
		void MakeByteStream(CClient client);
	}

	public interface I_PARSE_STREAM
	{
		void ParseByteStream(ref byte[] stream);
	}
}
