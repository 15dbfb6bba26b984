/*
 * Internal callback taking no arguments and returning nothing.
 */
namespace SelsaRen.Script
{
	internal delegate void LazyLoadModelDelegate();
}
