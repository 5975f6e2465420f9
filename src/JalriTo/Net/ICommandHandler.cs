/*
 * Implementers take command data as a Stream through a single callback method.
 */
using System.IO;

namespace JalriTo.Net {
	public interface ICommandHandler {
		void OnCommandReceived( Stream inData );
	}
}
