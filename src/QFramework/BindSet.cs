/*
 * Declares binding interfaces exposing a type name, comment and Transform, a group template name,
 * and three BindType kinds.
 */
using UnityEngine;
namespace QFramework
{
	public interface IBind
	{
		string TypeName { get; }
		string Comment { get; }
		Transform Transform { get; }
	}
	
	public interface IBindGroup
	{
		string TemplateName { get; }
	}
	
	public interface IBindOld : IBind
    {
	    BindType GetBindType();
    }
	public enum BindType
	{
		DefaultUnityElement,
		Element,
		Component
	}
}
