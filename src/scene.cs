/*
 * Empty class whose type serves as the Lua-side scene class identity.
 */
using UnityEngine;

public class scene
{

}
