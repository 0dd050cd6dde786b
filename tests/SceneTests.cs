// Shadows, appearance and labels, Lua components, scene helpers.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using Valvalor.UnityFramework;
using Object = UnityEngine.Object;
using Xunit;
using static TestLua;

/// <summary>
/// Exercises shadows, player appearance, labels, the Lua-backed components and stadium and UI
/// helpers, mostly by running Lua snippets and stepping engine frames. Dispose closes the match
/// scene after each test.
/// </summary>
public class SceneTests : IDisposable
{
    /// <summary>
    /// One frame after the build lets the scene's components tick once before a test inspects or
    /// changes them.
    /// </summary>
    static void BuildMatch()
    {
        Build("sample_match.lua");
        EngineHost.RunFrame();
    }

    public void Dispose()
    {
        MatchScene.Close();
    }

    [Fact]
    public void ShadowsFollowTheLightDirection()
    {
        BuildMatch();
        Run("local m = ShadowManager.GetInstance() m:Init('default', false) m:SetShadowIntensity(0.6)");
        ShadowManager manager = ShadowManager.GetInstance();
        Renderer box = GameObject.Find("player10").transform.Find("ShadowBox").GetComponent<Renderer>();
        Assert.Equal(0.6f, box.material.GetFloat("_ShodowIntensity"));
        Material ballShadow = GameObject.Find("Ball").transform.Find("ball").GetComponent<Renderer>().sharedMaterials[1];
        // The ball's shadow is its second shared material, and it takes the light's forward vector
        // as _LightDirection.
        Assert.Equal((Vector4)manager.LightTransform.forward, ballShadow.GetVector("_LightDirection"));
        // Its default tint, as the players' shadows', is the dark byte colour (22, 32, 19), not one over-bright past white.
        Assert.Equal(new Color(22 / 255f, 32 / 255f, 19 / 255f), ballShadow.GetColor("_MainTint"));
        Assert.Equal(ballShadow.GetColor("_MainTint"), GameObject.Find("player10").transform.Find("shadow").GetComponent<Renderer>().material.GetColor("_MainTint"));
        // Pitch 30°, yaw 90°: the light points east and down. Two frames pass before the shadow
        // mesh is read.
        manager.LightTransform.rotation = Quaternion.Euler(30f, 90f, 0f);
        EngineHost.RunFrame();
        EngineHost.RunFrame();

        Assert.Equal(LayerMask.GetMask("Shadow"), manager.Camera.cullingMask);
        // Handlers registered in player order, 8 corners each: player10's top corner (max x, max y,
        // min z) is thrown 1.8 / tan 30° east by a light from the west, 30° down.
        Vector3 top = manager.ShadowGameObject.GetComponent<MeshFilter>().mesh.vertices[9 * 8 + 2];
        // tan 30° ≈ 0.5774, so the 1.8 height throws the corner about 3.118 east. Its z stays at
        // the box's min z because the light has no north–south part.
        Assert.Equal(box.bounds.max.x + 1.8f / (float)Math.Tan(Math.PI / 6), top.x, 3);
        Assert.Equal(box.bounds.min.z, top.z, 3);
    }

    [Fact]
    public void LowQualityAtNightShowsOnlyTheNightBlobs()
    {
        BuildMatch();
        // Low quality with night on: the box shadow is switched off, and the LowShadow blob is
        // switched on using the manager's shared LowFourShadow material, checked by reference.
        Run("ShadowManager.GetInstance():Init('low', true)");

        Transform player10 = GameObject.Find("player10").transform;
        Assert.False(player10.Find("ShadowBox").gameObject.activeSelf);
        Assert.True(player10.Find("LowShadow").gameObject.activeSelf);
        Assert.Same(ShadowManager.GetInstance().LowFourShadow, player10.Find("LowShadow").GetComponent<Renderer>().sharedMaterial);
    }

    [Fact]
    public void PlayerBuilderChangesHairHeightAndKit()
    {
        BuildMatch();
        // Replace takes the new face, the hair with colour (0.3, 0.2, 0.1) and the height 171.
        // ReplaceKitNewIllumin takes the kit rectangle (0, 0.5, 1, 0.4), the back-number centre
        // and height (0.215, 0.705, 0.273), and the colours.
        Run(@"local builder = GameHub.GetInstance():GetPlayerTransforms()[10]:GetComponent('PlayerBuilder')
            local hair = UnityEngine.GameObject('NewHair')
            hair:AddComponent('MeshRenderer').material = UnityEngine.Material(UnityEngine.Shader.Find('Hair'))
            local blank, face = UnityEngine.Texture2D(1, 1), UnityEngine.GameObject('NewFace')
            face:AddComponent('MeshRenderer').material = UnityEngine.Material(UnityEngine.Shader.Find('Face'))
            builder:Replace(face, blank, nil, hair, blank, {r = 0.3, g = 0.2, b = 0.1, a = 1}, nil, nil, 171, nil, nil, false, 'low')
            builder:ReplaceKitNewIllumin(blank, blank, {x = 0, y = 0.5, z = 1, w = 0.4}, nil, nil, {r = 1, g = 1, b = 1, a = 1},
                {r = 1, g = 1, b = 1, a = 1}, {r = 0.9, g = 0.9, b = 0.9, a = 1}, {x = 0.215, y = 0.705, z = 0.273},
                {x = 0.84, y = 0.08, z = 0.05}, {x = 0.2, y = 0.5}, nil, 'low')");
        EngineHost.RunFrame();

        Transform player10 = GameObject.Find("player10").transform;
        // The height 171 given to Replace shows up as a 0.95 y scale on the player.
        Assert.Equal(0.95f, player10.localScale.y, 3);
        Transform head = player10.Find("Bip001 Head");
        Transform hairNow = head.Find("hair");
        // Two children under the head: the face and the hair were swapped in, not added beside the
        // old ones.
        Assert.Equal(2, head.childCount);
        Assert.Equal(0.3f, hairNow.GetComponent<Renderer>().material.GetColor("_Color").r);
        // Replaced between frames: the old face is gone before the texture coroutine looks for the new one.
        Assert.NotNull(head.Find("face").GetComponent<Renderer>().material.mainTexture);
        // The new face took the low-quality face shader, which is not shipped, so none loaded.
        Assert.Null(head.Find("face").GetComponent<Renderer>().material.shader);
        Material kit = player10.Find("body").GetComponent<SkinnedMeshRenderer>().sharedMaterials[0];
        // The kit rectangle passed as (0, 0.5, 1, 0.4) is stored as (0, 0.7, 1, 0.2), not as
        // given.
        Assert.Equal(new Vector4(0f, 0.7f, 1f, 0.2f), kit.GetVector("_uvwh2"));
        // Back number: height 0.273, width 1 / 0.4 * 0.273, centred on (0.215, 0.705).
        Vector4 back = kit.GetVector("_backNumPos");
        // Width 1 / 0.4 · 0.273 = 0.6825, so x = 0.215 − 0.34125 = −0.12625 and y = 0.705 − 0.1365
        // = 0.5685.
        Assert.Equal(0.215f - 0.6825f / 2, back.x, 4);
        Assert.Equal(0.705f - 0.273f / 2, back.y, 4);
        // The third colour argument, 0.9 grey, becomes the kit's _Color.
        Assert.Equal(0.9f, kit.GetColor("_Color").r);
    }

    [Fact]
    public void LabelsFollowTheirPlayerUntilRemoved()
    {
        BuildMatch();
        // The label tracks player10 at a world offset of (0, 2, 0) and a screen offset of (0, 10),
        // on a 1280 × 720 canvas.
        Run(@"local canvas = UnityEngine.GameObject('LabelCanvas')
            canvas:AddComponent('RectTransform').sizeDelta = {x = 1280, y = 720}
            labels = canvas:AddComponent('AthleteLabels')
            label = UnityEngine.GameObject('Label')
            label:AddComponent('RectTransform')
            labels:AddLabel(label, GameHub.GetInstance():GetPlayerTransforms()[10].gameObject, {x = 0, y = 2, z = 0}, {x = 0, y = 10}, false, false, 0, nil)");
        GameObject label = GameObject.Find("Label");
        Transform player10 = GameObject.Find("player10").transform;
        RectTransform rect = label.GetComponent<RectTransform>();
        // Sixty frames before the check, so it reads the label's position after that run rather
        // than right after AddLabel.
        for (int i = 0; i < 60; i++)
        {
            EngineHost.RunFrame();
        }
        Vector3 view = Camera.main.WorldToViewportPoint(player10.position + new Vector3(0f, 2f, 0f));
        // Viewport x times the canvas width, and viewport y times the height plus the 10 offset,
        // give the label's anchored position.
        Assert.Equal(view.x * 1280f, rect.anchoredPosition.x, 2);
        Assert.Equal(view.y * 720f + 10f, rect.anchoredPosition.y, 2);

        Run("labels:RemoveLabel(label)");
        // Setting a position by hand and running a frame proves the removed label is no longer
        // moved; it is also deactivated.
        rect.anchoredPosition = new Vector2(-1f, -1f);
        EngineHost.RunFrame();
        Assert.False(label.activeSelf);
        Assert.Equal(new Vector2(-1f, -1f), rect.anchoredPosition);
    }

    /// <summary>
    /// A module on the main Lua state logging each call as name[:argument] ("order" logs self.Order
    /// instead), for the components under test.
    /// </summary>
    static void LoggingModule(string name, string argument)
    {
        // Any function name looked up on the module returns a logger, so every message a component
        // forwards is appended to lua_log in call order. The argument is a Lua expression
        // evaluated inside that logger, such as arg or self.Order.
        Run("lua_log = {} package.loaded['" + name + "'] = setmetatable({}, {__index = function(_, f) return function(self, arg) "
            + "local a = " + argument + " lua_log[#lua_log + 1] = f .. (a ~= nil and ':' .. tostring(a) or '') end end})");
    }

    /// <summary>
    /// LuaModule is set straight after AddComponent. Callers that need it bound before the enable
    /// or start messages first add the component to an inactive object and then activate it.
    /// </summary>
    static T AddLuaComponent<T>(GameObject gameObject, string module) where T : CapsUnityLuaBehav
    {
        T behav = gameObject.AddComponent<T>();
        behav.LuaModule = module;
        return behav;
    }

    [Fact]
    public void LuaComponentsForwardEngineMessages()
    {
        LoggingModule("test.panel", "arg");
        GameObject panel = new GameObject("Panel");
        // Inactive while all seven components are attached, so activation at 455 sends onEnable
        // once with the module already set.
        panel.SetActive(false);
        AddLuaComponent<CapsUnityLuaBehavStart>(panel, "test.panel");
        AddLuaComponent<CapsUnityLuaBehavUpdate>(panel, "test.panel");
        AddLuaComponent<CapsUnityLuaBehavLateUpdate>(panel, "test.panel");
        CapsUnityLuaBehavEnable enable = AddLuaComponent<CapsUnityLuaBehavEnable>(panel, "test.panel");
        AddLuaComponent<CapsUnityLuaBehavGUI>(panel, "test.panel");
        AddLuaComponent<CapsUnityLuaBehavApp>(panel, "test.panel");
        AddLuaComponent<CapsUnityLuaBehavUnityEvent>(panel, "test.panel").MethodName = "onClick";

        panel.SetActive(true);
        EngineHost.RunFrame();
        EngineHost.SendApplicationEvent("OnApplicationPause", true);
        // The UnityEvent component's Handler is called directly, standing in for a click, and logs
        // as its MethodName, onClick.
        panel.GetComponent<CapsUnityLuaBehavUnityEvent>().Handler();
        // Disabling only the Enable component produces the onDisable; the others send no disable
        // message here.
        enable.enabled = false;

        Assert.Equal("onEnable start update lateUpdate onGUI onApplicationPause:true onClick onDisable", Run("return table.concat(lua_log, ' ')"));
    }

    [Fact]
    public void OrderedBehavioursRunByOrder()
    {
        LoggingModule("test.ordered", "self.Order");
        GameObject driver = new GameObject("Driver");
        driver.AddComponent<CapsUnityLuaBehavUpdateOrdered>();
        driver.AddComponent<CapsUnityLuaBehavLateUpdateOrdered>();
        // Added in the order 10, −5, 0, yet the log shows each pass in ascending Order.
        foreach (int order in new[] { 10, -5, 0 })
        {
            GameObject item = new GameObject("Item" + order);
            item.SetActive(false);
            AddLuaComponent<CapsUnityLuaBehavOrdered>(item, "test.ordered").Order = order;
            item.SetActive(true);
        }
        EngineHost.RunFrame();
        EngineHost.RunFrame();

        // The second frame's start pass finds nothing left to start; update and lateUpdate run once per frame.
        Assert.Equal("start:-5 start:0 start:10 update:-5 update:0 update:10 lateUpdate:-5 lateUpdate:0 lateUpdate:10 "
            + "update:-5 update:0 update:10 lateUpdate:-5 lateUpdate:0 lateUpdate:10", Run("return table.concat(lua_log, ' ')"));
    }

    [Fact]
    public void OrderedBehaviourDestroyedBeforeItsStartIsLetGo()
    {
        // NoInlining on the helper keeps the component reference out of this method's locals.
        // After a frame and a full collection, IsAlive is false only if nothing still holds the
        // destroyed, never-started behaviour.
        WeakReference behav = OrderedBehaviourDestroyedAtOnce();
        EngineHost.RunFrame();
        GC.Collect();
        GC.WaitForPendingFinalizers();

        Assert.False(behav.IsAlive);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static WeakReference OrderedBehaviourDestroyedAtOnce()
    {
        GameObject item = new GameObject("Item");
        WeakReference behav = new WeakReference(AddLuaComponent<CapsUnityLuaBehavOrdered>(item, "test.ordered"));
        Object.Destroy(item);
        return behav;
    }

    [Fact]
    public void EventTriggersForwardTheirUiEvents()
    {
        LoggingModule("test.button", "arg and arg.pointerId");
        GameObject button = new GameObject("Button");
        PointerEventData pointer = new PointerEventData { pointerId = 7 };
        string expected = "";
        // Every LuaEventTriggerBase subclass in the assembly gets its one handler method called
        // with matching event data, built as pointer, axis or base data from the parameter type.
        // The expected entry is the method name with a lower-case o, for example OnPointerClick →
        // onPointerClick, plus ":7" from pointerId for pointer events.
        foreach (Type type in typeof(LuaEventTriggerBase).Assembly.GetTypes())
        {
            if (!type.IsSubclassOf(typeof(LuaEventTriggerBase)))
                continue;
            // Each single-event trigger implements one handler interface, as the event system calls it.
            Type handler = Array.Find(type.GetInterfaces(), i => i != typeof(IEventSystemHandler) && typeof(IEventSystemHandler).IsAssignableFrom(i));
            System.Reflection.MethodInfo method = handler.GetMethods()[0];
            Component trigger = button.AddComponent(type);
            ((CapsUnityLuaBehav)trigger).LuaModule = "test.button";
            bool isPointer = method.GetParameters()[0].ParameterType == typeof(PointerEventData);
            method.Invoke(trigger, new object[] { isPointer ? pointer : method.GetParameters()[0].ParameterType == typeof(AxisEventData) ? new AxisEventData() : new BaseEventData() });
            expected += "o" + method.Name.Substring(1) + (isPointer ? ":7 " : " ");
        }
        // The combined trigger forwards only the events switched on, to its Major's module.
        LuaEventTrigger combined = button.AddComponent<LuaEventTrigger>();
        combined.Major = AddLuaComponent<CapsUnityLuaBehav>(button, "test.button");
        combined.TrigPointerClick = true;
        // Only click is switched on, so the OnPointerDown that follows logs nothing.
        combined.OnPointerClick(pointer);
        combined.OnPointerDown(pointer);

        // Seventeen single-event triggers were found and called.
        Assert.Equal(17, expected.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length);
        Assert.Equal(expected + "onPointerClick:7", Run("return table.concat(lua_log, ' ')"));
    }

    [Fact]
    public void ScrollRectScrollsThroughLua()
    {
        // The module takes each drag back to the scroll rect's own handling, as a list view would.
        Run(@"package.loaded['test.list'] = {
            onBeginDrag = function(self, data) self.gameObject:GetComponent('LuaScrollRect'):baseOnBeginDrag(data) end,
            onDrag = function(self, data) self.gameObject:GetComponent('LuaScrollRect'):baseOnDrag(data) end,
            setContentAnchoredPosition = function(self, position)
                lua_scrolled = position.y
                self.gameObject:GetComponent('LuaScrollRect'):baseSetContentAnchoredPosition({x = 0, y = position.y})
            end}");
        GameObject list = new GameObject("List");
        LuaScrollRect scroll = list.AddComponent<LuaScrollRect>();
        scroll.Major = AddLuaComponent<CapsUnityLuaBehav>(list, "test.list");
        scroll.content = new GameObject("Content").AddComponent<RectTransform>();

        // Dragging from (100, 100) to (130, 160) moves y by 60. The module passes only that y,
        // with x 0, so the content ends at (0, 60).
        scroll.OnBeginDrag(new PointerEventData { position = new Vector2(100f, 100f) });
        scroll.OnDrag(new PointerEventData { position = new Vector2(130f, 160f) });

        Assert.Equal("60", Run("return lua_scrolled"));
        Assert.Equal(new Vector2(0f, 60f), scroll.content.anchoredPosition);
    }

    [Fact]
    public void BoardBreaksWhenTheBallFliesIntoIt()
    {
        LoggingModule("test.board", "arg");
        GameObject prefab = new GameObject("BoardFragments");
        prefab.transform.position = new Vector3(0f, -100f, 0f);
        GameObject pieces = new GameObject("fragments");
        pieces.transform.SetParent(prefab.transform, false);
        for (int i = 0; i < 2; i++)
        {
            GameObject piece = new GameObject("piece" + i);
            piece.transform.SetParent(pieces.transform, false);
            piece.AddComponent<Rigidbody>();
            piece.AddComponent<BoxCollider>();
        }
        GameObject board = new GameObject("Board");
        board.transform.position = new Vector3(0f, 0.5f, 10f);
        new GameObject("object").transform.SetParent(board.transform, false);
        BoxCollider boardCollider = board.AddComponent<BoxCollider>();
        boardCollider.isTrigger = true;
        boardCollider.size = new Vector3(4f, 1f, 0.2f);
        BreakableObject breakable = board.AddComponent<BreakableObject>();
        breakable.fragments = prefab.transform;
        breakable.luaComp = AddLuaComponent<CapsUnityLuaBehav>(board, "test.board");
        GameObject ball = new GameObject("Ball");
        ball.tag = "Ball";
        ball.AddComponent<SphereCollider>().radius = 0.11f;
        ball.AddComponent<Rigidbody>();

        // The ball steps 0.5 along z per frame, at most 30 steps, until the board's "object" child
        // is gone. The trigger spans z 9.9–10.1 and the ball radius is 0.11, so contact first
        // comes at step 20, z = 10.
        for (int i = 0; i < 30 && board.transform.Find("object") != null; i++)
        {
            ball.transform.position = new Vector3(0f, 0.5f, i * 0.5f);
            EngineHost.RunFrame();
        }

        Assert.Equal("OnBallHitBoard", Run("return table.concat(lua_log, ' ')"));
        // After the hit the board has lost its collider, so it cannot be struck twice.
        Assert.Null(board.GetComponent<Collider>());
        GameObject thrown = GameObject.Find("BoardFragments(Clone)");
        Assert.Equal(breakable.framentsDrag, thrown.transform.Find("fragments/piece0").GetComponent<Rigidbody>().drag);
        Assert.Equal(board.transform.position, thrown.transform.position);
        // Just over two seconds of frames. After them, both the board and the thrown fragments
        // compare equal to null, i.e. destroyed.
        for (int i = 0; i < 2 / EngineHost.FrameTime + 2; i++)
        {
            EngineHost.RunFrame();
        }
        Assert.True(board == null && thrown == null);
    }

    [Fact]
    public void StadiumHelpersApplyLightmapsAndFaceTheCamera()
    {
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.AddComponent<Camera>();
        cameraObject.transform.position = new Vector3(0f, 10f, -20f);
        GameObject halo = new GameObject("Halo");
        halo.transform.position = new Vector3(5f, 20f, 30f);
        halo.AddComponent<LightRotation>();
        // Layer 9 is named LightmapObject so the lightmap step can put the stand on it, checked at
        // 637.
        LayerMask.layerNames[9] = "LightmapObject";
        GameObject stand = new GameObject("Stand");
        stand.transform.SetParent(new GameObject("Stadium").transform, false);
        Renderer standRenderer = stand.AddComponent<MeshRenderer>();
        LightmapObjectInfo lightData = ScriptableObject.CreateInstance<LightmapObjectInfo>();
        // The entry is keyed by the hierarchy path Stadium/Stand and gives lightmap index 0 and
        // the scale-offset.
        lightData.rendererInfoList.Add(new LightmapObjectInfo.RendererInfo("Stadium/Stand", 0, new Vector4(0.5f, 0.5f, 0f, 0.5f)));
        lightData.lightmaps.Add(new Texture2D(4, 4));
        new GameObject("Lighting").AddComponent<ApplyLightData>().refrenceLightData = lightData;
        // The old member list is deleted first, so the Contains check sees only this run's output.
        string members = Path.Combine(Application.persistentDataPath, "ReflectedMembers.txt");
        File.Delete(members);
        new GameObject("Tools").AddComponent<ReflectAnalyze>();

        EngineHost.RunFrame();
        EngineHost.RunFrame();

        // The halo turns its back to the camera.
        Vector3 away = (halo.transform.position - cameraObject.transform.position).normalized;
        // The halo's forward matches the camera-to-halo direction within 1e-4.
        Assert.True(Vector3.Distance(away, halo.transform.forward) < 1e-4f);
        Assert.Equal(0, standRenderer.lightmapIndex);
        Assert.Equal(new Vector4(0.5f, 0.5f, 0f, 0.5f), standRenderer.lightmapScaleOffset);
        Assert.Equal(9, stand.layer);
        Assert.Same(lightData.lightmaps[0], LightmapSettings.lightmaps[0].lightmapColor);
        Assert.Contains("field instance BreakableObject Single explosiveForce", File.ReadAllText(members));
    }

    [Fact]
    public void UiHelpersMoveSyncAndExpire()
    {
        // The flags are reset in finally so later tests see no distribution flags.
        ResManager.DistributeFlags = new[] { "lang_en" };
        try
        {
            GameObject chinese = new GameObject("ChineseOnly");
            chinese.AddComponent<ActiveInDistributeFlags>();
            GameObject notEnglish = new GameObject("NotEnglish");
            notEnglish.SetActive(false);
            ActiveInDistributeFlags flags = notEnglish.AddComponent<ActiveInDistributeFlags>();
            flags.vaildCondition = ActiveInDistributeFlags.VaildCondition.Not;
            flags.selectedFlags = new[] { "lang_en" };
            notEnglish.SetActive(true);
            // Both objects end inactive: one with default settings, and one whose Not condition
            // lists the active lang_en flag.
            Assert.False(chinese.activeSelf);
            Assert.False(notEnglish.activeSelf);
        }
        finally
        {
            ResManager.DistributeFlags = new string[0];
        }

        GameObject marker = new GameObject("Marker");
        marker.transform.localPosition = new Vector3(0f, 100f, 0f);
        marker.AddComponent<CandidateMarker>();
        RectTransform background = new GameObject("Background").AddComponent<RectTransform>();
        background.sizeDelta = new Vector2(1534f, 750f);
        background.gameObject.AddComponent<GravityMove>().spriteRect = background;
        MeshRenderer map = new GameObject("QuestMap").AddComponent<MeshRenderer>();
        map.sharedMaterial = new Material(Shader.Find("QuestMap"));
        map.gameObject.AddComponent<QuestMapScrollSynchronizer>();
        GameObject matchBreak = new GameObject("MatchBreak");
        matchBreak.AddComponent<Canvas>();
        matchBreak.AddComponent<MatchBreak>();
        // An x tilt of 0.5 drives GravityMove; it is zeroed in finally.
        Input.acceleration = new Vector3(0.5f, 0f, 0f);
        try
        {
            for (int i = 0; i < 9; i++)
            {
                EngineHost.RunFrame();
            }
            // Last Update at 8 frames' time; the tilt has moved the background right by 0.5 per
            // frame at a speed growing by 0.2 each frame, within 100 (the extra width per side).
            float t = Time.unscaledTime - EngineHost.FrameTime;
            // The marker bobs with amplitude 5 about y = 100, one cycle per second of unscaled
            // time.
            Assert.Equal(100f + 5f * Mathf.Sin(t * Mathf.PI * 2), marker.transform.localPosition.y, 3);
            // 36 = 0 + 1 + … + 8, so the expected x is 0.5 · (9 + 7.2) = 8.1.
            Assert.Equal(0.5f * (9 + 0.2f * 36), background.anchoredPosition3D.x, 3);
            for (int i = 0; i < 60; i++)
            {
                EngineHost.RunFrame();
            }
            Assert.Equal(100f, background.anchoredPosition3D.x);
        }
        finally
        {
            Input.acceleration = Vector3.zero;
        }

        // The map's scroll view reports its value; the map's texture scrolls twice as far.
        map.GetComponent<QuestMapScrollSynchronizer>().OnScrollValueChanged(new Vector2(0.25f, 1f));
        // The material is read through material, not sharedMaterial. Destroying the map's object
        // then also leaves this instance null, checked at 709.
        Material ownMaterial = map.material;
        Assert.Equal(0.5f, ownMaterial.GetFloat("_UVAdd"));
        Object.Destroy(map.gameObject);
        // The break overlay removes itself 5 s after it started.
        while (Time.time < 4.9f)
        {
            EngineHost.RunFrame();
        }
        Assert.True(ownMaterial == null);
        Assert.False(matchBreak == null);
        for (int i = 0; i < 6; i++)
        {
            EngineHost.RunFrame();
        }
        Assert.True(matchBreak == null);
    }
}
