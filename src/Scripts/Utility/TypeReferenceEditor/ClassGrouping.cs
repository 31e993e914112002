/*
 * Enumerates four class grouping options in the TypeReferences namespace; None is the default zero
 * value.
 */
namespace TypeReferences
{
	public enum ClassGrouping
	{
		None,
		ByNamespace,
		ByNamespaceFlat,
		ByAddComponentMenu
	}
}
