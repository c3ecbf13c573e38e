using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the room scene, advances frames, runs typed lines as the scene's
/// buttons would and prints the active objects with their texts.
/// </summary>
public static class Program {
    const float SETTLE_SECONDS = 0.5f;

    public static void Main() {
        RoomScene.Register();
        Engine.LoadScene(RoomScene.NAME);
        Play(2f);
        Print();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            if (line.Trim().Length == 0) {
                continue;
            }
            Console.WriteLine("> " + line);
            try {
                Play(Run(line.Trim().Split(' ', 3)));
            } catch (Exception e) {
                Console.WriteLine((e.InnerException ?? e).Message);
            }
            Print();
        }
    }

    static float Run(string[] words) {
        if (words[0] == "wait") {
            return float.Parse(words[1], CultureInfo.InvariantCulture);
        }
        GameObject target = RoomScene.Find(words[0]) ?? throw new ArgumentException("No object " + words[0]);
        if (words.Length == 1) {
            Toggle toggle = target.GetComponent<Toggle>();
            toggle.isOn = !toggle.isOn;
            return SETTLE_SECONDS;
        }
        foreach (Component component in target.GetComponents<Component>()) {
            MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1]
                && (words.Length == 3 ? m.GetParameters().Length == 1 : m.GetParameters().All(p => p.IsOptional)));
            if (method != null) {
                method.Invoke(component, method.GetParameters().Select(p => Argument(p, words)).ToArray());
                return SETTLE_SECONDS;
            }
        }
        throw new ArgumentException("No method " + words[1] + " on " + words[0]);
    }

    static object Argument(ParameterInfo parameter, string[] words) {
        if (words.Length < 3) {
            return parameter.HasDefaultValue ? parameter.DefaultValue : null;
        }
        return Convert.ChangeType(words[2], parameter.ParameterType, CultureInfo.InvariantCulture);
    }

    static void Play(float seconds) {
        for (float end = Time.time + seconds; Time.time < end && !Engine.quit; ) {
            Engine.Frame();
            Thread.Sleep(1);
        }
    }

    static void Print() {
        foreach (GameObject root in Engine.roots.Where(go => go.activeSelf)) {
            Print(root.transform, 0);
        }
    }

    static void Print(Transform transform, int depth) {
        TextMeshProUGUI text = transform.GetComponent<TextMeshProUGUI>();
        Toggle toggle = transform.GetComponent<Toggle>();
        Console.WriteLine(new string(' ', depth * 2) + transform.name + (text != null ? ": " + text.text : "")
            + (toggle != null ? (toggle.isOn ? " [on]" : " [off]") : ""));
        for (int i = 0; i < transform.childCount; i++) {
            if (transform.GetChild(i).gameObject.activeSelf) {
                Print(transform.GetChild(i), depth + 1);
            }
        }
    }
}
