/*
 * Full-screen dimming image shared through a static instance and faded by the static FadeIn and
 * FadeOut. CoroutineFade counts references, so nested callers share one shroud: only the first
 * FadeIn animates it in, and only the matching last FadeOut hides it. Every caller's callback
 * still runs.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[RequireComponent(typeof(Image))]
public sealed class HDShroudView : MonoBehaviour {

    public static HDShroudView instance;
    const float FADE_DURATION = 0.25f;
    Image image;
    float initialOpacity;
    float opacity;
    int references;

    private void Awake() {
      // Only the first shroud to wake becomes the shared instance.
      if (instance == null) {
        instance = this;
      }
      image = GetComponent<Image>();
      if (image != null) {
        // As a raycast target, the enabled image blocks clicks to the UI beneath it.
        image.raycastTarget = true;
        opacity = initialOpacity = image.color.a;
        SetVisible(false);
      }
    }

  static bool shroudIsEnabled = true;
  
    public static void FadeIn(TweenCallback onComplete = null, float? opacity = null) {
      if (instance != null) {
        instance.SetOpacity(opacity);
        instance.StartFade(true, onComplete);
      } else if (onComplete != null) {
        onComplete();
      }
    }

    public static void FadeOut(TweenCallback onComplete = null) {
      if (instance != null) {
        instance.StartFade(false, () => {
          // A custom opacity passed to FadeIn stays in effect until this fade-out completes.
          instance.SetOpacity(instance.initialOpacity);
          onComplete?.Invoke();
        });
      } else {
        onComplete?.Invoke();
      }
    }

    void StartFade(bool fadeIn, TweenCallback onComplete) {
      if (shroudIsEnabled) {
        StartCoroutine(CoroutineFade(fadeIn, onComplete));
      } else if (onComplete != null) {
        onComplete();
      }
    }

    public bool GetVisible() { return image.enabled; }

    void SetOpacity(float? newOpacity = null) {
      opacity = (newOpacity == null ? initialOpacity : newOpacity.Value);
    }

    void SetVisible(bool value = true) {
      image.enabled = value;
    }

    IEnumerator CoroutineFade(bool fadeIn, TweenCallback onComplete) {
        if (fadeIn) {
            references++;
        } else {
            references--;
        }
        // For example, FadeIn, FadeIn, FadeOut take the count to 1, 2, 1, so only the first call
        // animates and the shroud stays up.
        if (references == (fadeIn ? 1 : 0)) {
            SetVisible();
            Action<float> fadeOpacity = (t) => {
                var c = image.color;
                // Alpha scales linearly with elapsed time; halfway, at 0.125 s, it is half of
                // opacity.
                c.a = (fadeIn ? t : FADE_DURATION - t) / FADE_DURATION * opacity;
                image.color = c;
            };
            var startedTime = Time.time;
            for (var t = 0.0f; t < FADE_DURATION; t = Time.time - startedTime) {
                fadeOpacity(t);
                yield return new WaitForEndOfFrame();
            }
            fadeOpacity(FADE_DURATION);
            SetVisible(fadeIn);
        }
        onComplete?.Invoke();
    }

}
