// The engine's part for the game's scripts, on the stand-in in stubs/: it builds each scene's
// objects, runs frames and takes one typed command a line (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    static Program()
    {
        Engine.buildScene = Build;
    }

    public static void Main(string[] args)
    {
        Run("load " + (args.Length > 0 ? args[0] : "home"));
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// The scenes' layouts: objects, their children and components, and the fields the scene sets.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "home")
        {
            Popup<QuitPopup>("QuitPopup", "btnYes", "btnNo");
        }
        else if (scene == "score")
        {
            foreach (string child in new[] { "Star0", "Star1", "Star2" })
                Add<CanvasGroup>("ScorePanel/" + child);
            foreach (string child in new[] { "btnReplay", "btnHome", "btnVideo" })
                Add<Button>("ScorePanel/" + child);
            Add<Text>("ScorePanel/collectedField");
            Add<Text>("ScorePanel/totalField");
            Add<ScorePanel>("ScorePanel");
            Add<Image>("NewLevelUnlockedPopup/popup/UnlockedLevelThumb");
            Add<UnlockedLevelThumb>("NewLevelUnlockedPopup/popup/UnlockedLevelThumb").thumbs =
                GameStatic.levels.Select(level => new Sprite { name = level }).ToArray();
            Popup<NewLevelUnlockedPopup>("NewLevelUnlockedPopup", "btnPlay");
            Add<AdmobDisplayer>("admob");
        }
        else
        {
            Add<GameManager>("GameManager");
            Add<Jerrycan>("Jerrycan1");
            Add<Jerrycan>("Jerrycan2");
            foreach (string child in new[] { "btnLeft", "btnRight", "btnAccelerate", "btnBrake" })
                Add<ButtonAction>("TouchControlPanel/" + child);
            Add<TouchControlPanel>("TouchControlPanel");
            QuitPopup quitPopup = Popup<QuitPopup>("QuitPopup", "btnYes", "btnNo");
            quitPopup.quitOnConfirm = false;
            quitPopup.targetScene = "home";
            Add<Text>("TimeCompletePopup/popup/countField");
            Add<Image>("TimeCompletePopup/popup/infinite");
            Popup<TimeCompletePopup>("TimeCompletePopup", "BtnYes", "BtnNo");
            Add<Text>("PurchasePopup/popup/btnPurchase/priceField");
            Find("PurchasePopup/popup/ButtonRestore", true);
            Find("PurchasePopup/popup/LockLoading", true);
            Popup<PurchasePopup>("PurchasePopup", "btnPurchase", "btnClose");
        }
        Add<Image>("TransitionPanel");
        Add<Animator>("TransitionPanel").events["Transition"] = "OnCanLoadLevel";
        Add<TransitionPanel>("TransitionPanel");
    }

    static T Popup<T>(string name, params string[] buttons) where T : Component, new()
    {
        Add<CanvasRenderer>(name);
        foreach (string button in buttons)
            Add<Button>(name + "/popup/" + button);
        return Add<T>(name);
    }

    static T Add<T>(string path) where T : Component, new()
    {
        return Find(path, true).AddComponent<T>();
    }

    /// <summary>
    /// The object at a path from a root object ("QuitPopup/popup/btnYes"), made along the path
    /// when create is set.
    /// </summary>
    public static GameObject Find(string path, bool create = false)
    {
        string[] names = path.Split('/');
        GameObject found = Engine.objects.FirstOrDefault(o => o.transform.parent == null && o.name == names[0]);
        if (found == null && create)
            found = new GameObject(names[0]);
        for (int i = 1; i < names.Length && found != null; i++)
        {
            Transform child = found.transform.Find(names[i]);
            if (child == null && create)
            {
                child = new GameObject(names[i]).transform;
                child.SetParent(found.transform);
            }
            found = child == null ? null : child.gameObject;
        }
        return found;
    }

    /// <summary>
    /// Runs one command, then one frame.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        GameObject target = null;
        if (new[] { "click", "press", "release", "touch", "send" }.Contains(command))
        {
            target = Find(words[1]);
            if (target == null)
            {
                Console.WriteLine("no object at " + words[1]);
                return;
            }
        }
        switch (command)
        {
            case "load":
                Application.LoadLevel(words[1]);
                Engine.Step();
                break;
            case "click":
                target.GetComponent<Button>().onClick.Invoke();
                break;
            case "press":
                target.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
                break;
            case "release":
                target.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
                break;
            case "key":
                Input.pressed.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "touch":
                GameObject player = new GameObject("Player");
                player.tag = "Player";
                Engine.objects.Remove(player);
                target.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
                break;
            case "send":
                target.SendMessage(words[2]);
                break;
            case "wait":
                for (int frame = 1; frame < float.Parse(words[1]) / Time.frameStep; frame++)
                    Engine.Step();
                break;
            case "result":
                GameStatic.gameResult = new GameResult(words[1], int.Parse(words[2]),
                    words[3] == "-" ? new List<string>() : words[3].Split(',').ToList());
                GameStatic.gameResult.playedDuration = float.Parse(words[4]);
                Run("load score");
                return;
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Engine.Step();
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale
            + ", Horizontal " + Axis("Horizontal") + ", Vertical " + Axis("Vertical"));
        Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string path = o.name;
            for (Transform t = o.transform.parent; t != null; t = t.parent)
                path = t.gameObject.name + "/" + path;
            if (o.GetComponent<Text>() != null)
                path += " text \"" + o.GetComponent<Text>().text + "\"";
            if (o.GetComponent<CanvasGroup>() != null)
                path += " alpha " + o.GetComponent<CanvasGroup>().alpha;
            if (!o.transform.localPosition.Equals(Vector3.zero))
                path += " position " + o.transform.localPosition;
            if (!o.transform.localScale.Equals(Vector3.one))
                path += " scale " + o.transform.localScale;
            if (o.GetComponent<Image>() != null)
                path += " image " + (o.GetComponent<Image>().enabled ? "on " : "off ")
                    + (o.GetComponent<Image>().sprite == null ? "" : o.GetComponent<Image>().sprite.name);
            if (o.GetComponent<Animator>() != null)
                path += " animator " + o.GetComponent<Animator>().state;
            Console.WriteLine(path);
        }
    }

    static float Axis(string name)
    {
        return CrossPlatformInputManager.AxisExists(name) ? CrossPlatformInputManager.VirtualAxisReference(name).GetValue : 0;
    }
}
