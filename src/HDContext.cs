/*
 * Configures a StrangeIoC MVCS context so that several scene contexts share one set of game
 * services. The first context created becomes the shared cross-context: addCoreComponents links
 * each later context to it, and mapBindings registers the shared player, manager, command and
 * board-element bindings only in that first context, while each context still binds its own start
 * and server-load commands. postBindings then switches off lights under any later context's view,
 * and Launch sets a 60 fps frame-rate target.
 */
using HyperCasual.Boosters;
using HyperCasual.Player;
using HyperCasual.Start;
using strange.extensions.context.impl;
using strange.extensions.injector.api;

using UnityEngine;
using static Define;

public class HDContext : MVCSContext
{
    /// <summary>
    /// Both constructors only forward to MVCSContext; the flags overload passes the caller's
    /// startup options through.
    /// </summary>
    public HDContext(MonoBehaviour view) : base(view) { }
    public HDContext(MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags) : base(view, flags) { }

    public override void Launch()
    {
        // Base Launch runs first; the frame-rate target is set afterwards and applies to the whole
        // application, not just this context.
        base.Launch();
        Application.targetFrameRate = 60;
    }

    protected override void addCoreComponents()
    {
        // This wiring is done before base.addCoreComponents, so the link to the shared context
        // exists when this context adds its own core components.
        if (Context.firstContext is strange.extensions.context.api.ICrossContextCapable)
        {
            // The first HDContext to get here records Context.firstContext as the shared
            // cross-context; later contexts find it already set.
            if (HDGlobal.crossContext == null)
            {
                HDGlobal.crossContext = (strange.extensions.context.api.ICrossContextCapable)Context.firstContext;
            }
            // A later context is attached through AssignCrossContext, and firstContext is pointed
            // back at the shared one, so the firstContext == this checks in mapBindings,
            // bindElement and postBindings are false for it.
            if (HDGlobal.crossContext != Context.firstContext)
            {
                HDGlobal.crossContext.AssignCrossContext(this);
                Context.firstContext = (strange.extensions.context.api.IContext)HDGlobal.crossContext;
            }
        }

        base.addCoreComponents();
    }

    protected override void mapBindings()
    {
        // Base bindings are mapped first, and the game bindings below are added on top of them.
        base.mapBindings();

        // Only the first context registers these as cross-context singletons, so attached contexts
        // share one instance of each instead of each context creating its own.
        if (Context.firstContext == this)
        {
            injectionBinder.Bind<Player>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerLevelProgress>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerGems>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerLife>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerLifeTimer>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerBoosterAsset>().ToSingleton().CrossContext();
            injectionBinder.Bind<StatsManager>().ToSingleton().CrossContext();
            injectionBinder.Bind<DatabaseManager>().ToSingleton().CrossContext();
            injectionBinder.Bind<RefoundManager>().ToSingleton().CrossContext();
            injectionBinder.Bind<FacebookManager>().ToSingleton().CrossContext();
            injectionBinder.Bind<LevelLogService>().ToSingleton().CrossContext();
            injectionBinder.Bind<LevelEscapeCommand>().ToSingleton().CrossContext();
            injectionBinder.Bind<ElementSpriteProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<GoalSpriteProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<PopupCommand>().ToSingleton().CrossContext();
            injectionBinder.Bind<GemPurchaseCommand>().ToSingleton().CrossContext();
            injectionBinder.Bind<LifePurchaseCommand>().ToSingleton().CrossContext();
            injectionBinder.Bind<PreLevelBoosterEnableCommand>().ToSingleton().CrossContext();
        }

        // Each context's own, so they run their coroutines on this context's view.
        injectionBinder.Bind<StartCommand>().ToSingleton();
        injectionBinder.Bind<LoadSelfDataFromServerCommand>().ToSingleton();

        // Each board element class is registered as IElement under its ElementType name, so an
        // IElement injection named ElementType.ICE resolves to ElementIce and ElementType.NONE
        // resolves to ElementSpawn.
        bindElement<ElementSpawn>(ElementType.NONE);
        bindElement<ElementSimple>(ElementType.SIMPLE);
        bindElement<ElementBlockerCocos>(ElementType.BLOCKER_COCOS);
        bindElement<ElementBlockerBush>(ElementType.BLOCKER_BUSH);
        bindElement<ElementBlockerStone>(ElementType.BLOCKER_STONE);
        bindElement<ElementChargingFlower>(ElementType.BLOCKER_CHARGING_FLOWER);
        bindElement<ElementBlockerStoneHead>(ElementType.BLOCKER_STONE_HEAD);
        bindElement<ElementBlockerDjembeDrum>(ElementType.BLOCKER_DJEMBE_DRUM);
        bindElement<ElementJelly>(ElementType.JELLY);
        bindElement<ElementSinkerTurtle>(ElementType.SINKER_TURTLE);
        bindElement<ElementSinkerSnail>(ElementType.SINKER_SNAIL);
        bindElement<ElementBoosterStripeVertical>(ElementType.BOOSTER_STRIPE_VERTICAL, BoosterType.STRIPE_VERTICAL);
        bindElement<ElementBoosterStripeHorizontal>(ElementType.BOOSTER_STRIPE_HORIZONTAL, BoosterType.STRIPE_HORIZONTAL);
        bindElement<ElementBoosterDiagonals>(ElementType.BOOSTER_DIAGONALS, BoosterType.DIAGONALS);
        bindElement<ElementBoosterSquare>(ElementType.BOOSTER_SQUARE, BoosterType.SQUARE);
        bindElement<ElementBoosterSuperColor>(ElementType.BOOSTER_SUPER_COLOR, BoosterType.SUPER_COLOR);
        bindElement<HDElementBoosterFlyer>(ElementType.BOOSTER_FLYER, BoosterType.FLYER);
        bindElement<ElementCage>(ElementType.CAGE);
        bindElement<ElementSteelCage>(ElementType.STEELCAGE);
        bindElement<ElementBee>(ElementType.BEE);
        bindElement<ElementBeeHoney>(ElementType.BEE_HONEY);
        bindElement<ElementColorFlower>(ElementType.COLOR_FLOWER);
        bindElement<ElementClam>(ElementType.CLAM);
        bindElement<ElementClamPearl>(ElementType.CLAM_PEARL);
        bindElement<ElementColorChanging>(ElementType.COLOR_CHANGING);
        bindElement<ElementChargingCrystal>(ElementType.CHARGING_CRYSTAL);
        bindElement<ElementSurpriseBox>(ElementType.SURPRISE_BOX);
        bindElement<ElementIce>(ElementType.ICE);
        bindElement<ElementIceGenerator>(ElementType.ICE_GENERATOR);
        bindElement<ElementEggNest>(ElementType.EGG_NEST);
        bindElement<ElementEgg>(ElementType.EGG);
        bindElement<ElementChest>(ElementType.CHEST);
        bindElement<ElementKakapo>(ElementType.KAKAPO);
        bindElement<ElementKakapoFeather>(ElementType.KAKAPO_FEATHER);
        bindElement<ElementTorch>(ElementType.TORCH);
        bindElement<ElementCalendar>(ElementType.CALENDAR);
        bindElement<ElementBubbleSponge>(ElementType.BUBBLE_SPONGE);
        bindElement<ElementBubble>(ElementType.BUBBLE);
        bindElement<ElementGeyser>(ElementType.GEYSER);
        bindElement<ElementSpider>(ElementType.SPIDER);
        bindElement<ElementSpiderPlank>(ElementType.SPIDER_PLANK);
        bindElement<ElementSpreadingGrass>(ElementType.SPREADING_GRASS);
        bindElement<ElementJellyChain>(ElementType.JELLY_CHAIN);
        bindElement<ElementFruitPlate>(ElementType.FRUIT_PLATE);
        bindElement<ElementStoneRock>(ElementType.STONE_ROCK);
        bindElement<ElementPaperLanternLamp>(ElementType.PAPER_LANTERN_LAMP);
        bindElement<ElementButterfly>(ElementType.BUTTERFLY);
        bindElement<ElementFireflyJar>(ElementType.FIREFLY_JAR);
        bindElement<HDElementSteelPlate>(ElementType.STEEL_PLATE);
        bindElement<HDElementBookshelf>(ElementType.BOOKSHELF);
        bindElement<HDElementBook>(ElementType.BOOK);
        bindElement<HDElementSafeBox>(ElementType.SAFEBOX);
        bindElement<HDElementSafeBoxRing>(ElementType.SAFEBOX_RING);
    }

    /// <summary>
    /// Binds one element implementation as a named, cross-context IElement, and does nothing in any
    /// context that is not the first, so each mapping exists once; being virtual, a subclass can
    /// replace this registration.
    /// </summary>
    protected virtual void bindElement<ET>(ElementType elementType, BoosterType? boosterType = null)
        where ET : IElement
    {
        if (Context.firstContext == this)
        {
            injectionBinder.Bind<IElement>().To<ET>().ToName(elementType).CrossContext();
        }
    }

    protected override void postBindings()
    {
        base.postBindings();

        // Kill the lights for subsequent contexts, to avoid subsequent contexts from overwritting our main lighting direction.
        if (Context.firstContext != null && Context.firstContext != this)
        {
            // Covers each Light that GetComponentsInChildren finds under this context's view
            // GameObject, which by default skips inactive objects, so a light on an inactive child
            // stays enabled.
            Light[] subsequentContextLights = (contextView as GameObject).GetComponentsInChildren<Light>();
            foreach (Light light in subsequentContextLights)
            {
                light.enabled = false;
            }
        }
    }
}
