using System.Collections.Generic;

/// <summary>
/// Step-by-step tutorial; subclasses decide where the step is saved and when it is complete.
/// </summary>
public class HDRoomAndMapTutorial {
    public List<string> bubbleTexts = new List<string>();
    public float delta;
    public int currentStep;

    public HDRoomAndMapTutorial() {
        currentStep = UpdatePlayerPrefsStep();
    }

    public void SetStep(int step) {
        currentStep = step;
        UpdatePlayerPrefsStep(step);
    }

    public void PassStep(int step) {
        if (step == currentStep) {
            SetStep(step + 1);
        }
    }

    protected virtual bool IsComplete() {
        return false;
    }

    protected virtual int UpdatePlayerPrefsStep(int? value = null) {
        return currentStep;
    }
}
