/*
 * An empty StateMachineBehaviour that overrides none of its callbacks.
 */
using UnityEngine;

public class asdasdas : StateMachineBehaviour
{
}
