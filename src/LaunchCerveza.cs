using UnityEngine;

public class LaunchCerveza : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("LANZA LA PUTA CHAPA");
        // Runs on leaving the state, so the throw comes at the clip's end.
        ShootingComponent.instance.LaunchChapa();
    }
}
