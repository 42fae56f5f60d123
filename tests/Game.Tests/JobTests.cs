using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
        Screen.width = 800;
        Screen.height = 480;
        Application.quit = false;
    }

    static void Click(float x, float y)
    {
        Input.click = new Vector3(x, y, 0);
        Engine.Frame();
    }

    static string Drawn => string.Join("\n", GUI.drawn);

    [Fact]
    public void MainMenuPlaysOpensTheStoreAndExits()
    {
        Engine.Clear();
        var menu = new GameObject("Main menu").AddComponent<FirstSceneScript>();
        menu.skin = new GUISkin { customStyles = new[] { "play", "more games", "", "yes", "no", "settings" }.Select(n => new GUIStyle { name = n }).ToArray() };
        Click(584, 218);
        Assert.Equal(1, Application.levelAsked);
        Input.key = KeyCode.Escape;
        Engine.Frame();
        Assert.DoesNotContain("button play", Drawn);
        Click(690, 230);
        Engine.Frame();
        Assert.Contains("button play", Drawn);
        Input.key = KeyCode.Escape;
        Engine.Frame();
        Click(690, 168);
        Assert.True(Application.quit);
    }
}
