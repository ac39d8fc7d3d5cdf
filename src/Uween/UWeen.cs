/*
 * Declares a delegate, in the Uween namespace, that takes no parameters and returns nothing.
 */
using UnityEngine;

namespace Uween
{
    public delegate void Callback();
}
