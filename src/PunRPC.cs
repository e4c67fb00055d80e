/*
 * Marker attribute with no members; NetworkAnimationManager tags its remotely called methods with
 * it.
 */
using System;

public class PunRPC : Attribute
{
}
