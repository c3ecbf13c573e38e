/*
 * Tests room startup and wiring. This covers the bonus-room check against a local fake HTTP proxy,
 * the element bindings in the injection context, a second context created beside the room's, the
 * parsing of friend scores, and the tutorial data builder. Serve and Check let a test choose the
 * server's reply. Wait then pumps engine frames until an asynchronous result shows up, so
 * coroutines and network callbacks can finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using _3match.scripts.tutorial;
using HyperCasual.Player;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;
using static AmzBonusRoomChecker;
using static Define;

public class RoomStartTests : GameTest {
    static InjectionBinder Binder() {
        return ((HDContext)HDRoomRoot.instance.context).injectionBinder;
    }

    static void Wait(Func<bool> done) {
        // Each pass pumps one frame and sleeps 5 ms. After 15 seconds it stops without failing,
        // leaving the caller's assertions to report a result that never arrived.
        for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; Thread.Sleep(5)) {
            Engine.Frame();
        }
    }

    static string served;
    /// <summary>
    /// The listener and its accept thread are created once per process and reused by every later
    /// Serve call.
    /// </summary>
    static TcpListener proxy;

    // A proxy answering every request that reaches it with the body last served; null: a closed port.
    static void Serve(string body) {
        if (proxy == null) {
            // Port 0 lets the system pick a free loopback port, which is read back from
            // LocalEndpoint.
            proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            new Thread(() => {
                for (;;) {
                    try {
                        using (TcpClient c = proxy.AcceptTcpClient())
                        using (var w = new StreamWriter(c.GetStream())) {
                            // This reads and discards request lines up to the blank line ending
                            // the headers, or until the stream closes.
                            for (var r = new StreamReader(c.GetStream()); r.ReadLine()?.Length > 0; ) {
                            }
                            // The reply closes the connection, so every request gets a fresh
                            // accept. An IOException from a dropped client is swallowed so the
                            // loop keeps serving.
                            w.Write("HTTP/1.1 200 OK\r\nContent-Length: " + served.Length + "\r\nConnection: close\r\n\r\n" + served);
                        }
                    } catch (IOException) {
                    }
                }
            }) { IsBackground = true }.Start();
        }
        // A null body keeps the previous reply and only redirects the proxy, which makes requests
        // fail.
        served = body ?? served;
        // Setting the default proxy sends every HttpClient request through this listener, whatever
        // host it names.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + (body == null ? 9 : ((IPEndPoint)proxy.LocalEndpoint).Port));
    }

    static bool? Check(string body) {
        Serve(body);
        var c = Find<AmzBonusRoomChecker>("Room");
        bool? r = null;
        // The coroutine reports its result through the callback, and Wait polls until the callback
        // has set it.
        c.StartCoroutine(c.checkBonusRoom(ok => r = ok));
        Wait(() => r != null);
        return r;
    }

    [Fact]
    public void RoomStartChecksBonusRoom() {
        Serve("br;Beach;2026-12-20");
        StartRoom();
        // Starting the room runs the bonus check by itself, which stores the next room's name and
        // its activation value.
        Wait(() => GetNextRoom() == "Beach");
        Assert.Equal("2026-12-20", GetNextRoomActivated());
        Serve("br;Park;2027-01-05");
        HDRoomRoot.instance.Restart();
        Wait(() => GetNextRoom() == "Park");
        Assert.Equal("2027-01-05", GetNextRoomActivated());
        Assert.True(Check("br;Beach;2026-12-20"));
        foreach (string bad in new[] { "xx;Park;1", "br;Park;", null }) {
            Assert.False(Check(bad));
        }
        Assert.Equal(("Beach", "2026-12-20"), (GetNextRoom(), GetNextRoomActivated()));
    }

    [Fact]
    public void ElementTypeGivesNewElementOfItsClass() {
        StartRoom();
        Assert.IsType<ElementJelly>(Binder().GetInstance<IElement>(ElementType.JELLY));
        // NONE is bound so that each lookup creates a new instance rather than a shared one.
        Assert.NotSame(Binder().GetInstance<IElement>(ElementType.NONE), Binder().GetInstance<IElement>(ElementType.NONE));
    }

    [Fact]
    public void SecondContextSharesRootAndSwitchesOffItsLights() {
        StartRoom();
        GameObject go = new GameObject("Level"), off = new GameObject("Off");
        off.transform.SetParent(go.transform);
        off.SetActive(false);
        Light lit = go.AddComponent<Light>(), kept = off.AddComponent<Light>(), roomLight = RoomScene.Find("Room").AddComponent<Light>();
        var cv = go.AddComponent<ContextView>();
        cv.context = new HDContext(cv);
        InjectionBinder ib = ((HDContext)cv.context).injectionBinder;
        // The second context resolves the same Player instance as the room's context.
        Assert.Same(Binder().GetInstance<Player>(), ib.GetInstance<Player>());
        Assert.IsType<ElementBee>(ib.GetInstance<IElement>(ElementType.BEE));
        Assert.False(lit.enabled);
        // Only the active Light under the new context's own object is switched off. A Light on an
        // inactive child and the room's own Light stay on.
        Assert.True(kept.enabled && roomLight.enabled);
    }

    [Fact]
    public void FriendScoresFromServerText() {
        var f = new FacebookFriend("id", "Ann");
        f.AddScoresFromServerData("7;900;1;3;1200;2;;1;1;9;90;1");
        f.AddScoresFromServerData("4;50;1;8;1");
        // The 9 that follows the empty field and the incomplete 8;1 at the end do not count, so
        // the highest level stays 7.
        Assert.Equal(7, f.GetHighestLevel());
        // A level that never appeared in the data scores 0.
        Assert.Equal((1200, 50, 0), (f.GetScore(3), f.GetScore(4), f.GetScore(5)));
    }

    [Fact]
    public void TutorialDataChainsAndTypes() {
        TutorialData t = new TutorialData().SetCenterRects(new List<Vector3> { Vector3.up }).SetCenterRects(new List<Vector3> { Vector3.one })
            .SetTargetableTokens(new List<Token> { new Token() }).SetTargetableTokens(new List<Token> { new Token() });
        // The setters return the same instance for chaining and append to their lists instead of
        // replacing them.
        Assert.Equal(new[] { Vector3.up, Vector3.one }, t.centerRects);
        Assert.Equal(2, t.targetableTokens.Count);
        // Each action type maps to tap = 4, swap = 2 and notification = 1. In enum order, the
        // expected values mean swap only, tap only, both tap and swap, then notification only.
        Assert.Equal(new[] { 2, 4, 6, 1 }, Enum.GetValues<TutorialActionType>().Select(type => {
            TutorialData d = new TutorialData().SetTutorialActionType(type);
            return (d.IsTapType() ? 4 : 0) + (d.IsSwapType() ? 2 : 0) + (d.IsNotificationType() ? 1 : 0);
        }));
    }
}
