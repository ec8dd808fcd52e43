using UnityEngine;

public class LaunchChapa : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Called on state exit, so the launch waits for the state to finish.
        ShootingComponent.instance.LaunchCerveza();
    }
}
