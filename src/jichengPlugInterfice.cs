/*
 * Subclass of PluginInterface with no members of its own.
 */
using UnityEngine;

public class jichengPlugInterfice : PluginInterface
{

}
