/*
 * Server result code; Failed is the zero value, so an unset result reads as failure.
 */
namespace DotaProto
{
	public enum Respond_S2C { Failed, Succeeded }
}
