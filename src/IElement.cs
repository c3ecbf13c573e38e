/// <summary>
/// A board element, resolved by its ElementType name.
/// </summary>
public interface IElement {
}

public class ElementSpawn : IElement {
}

public class ElementSimple : IElement {
}

public class ElementBlockerCocos : IElement {
}

public class ElementBlockerBush : IElement {
}

public class ElementBlockerStone : IElement {
}

public class ElementChargingFlower : IElement {
}

public class ElementBlockerStoneHead : IElement {
}

public class ElementBlockerDjembeDrum : IElement {
}

public class ElementJelly : IElement {
}

public class ElementSinkerTurtle : IElement {
}

public class ElementSinkerSnail : IElement {
}

public class ElementBoosterStripeVertical : IElement {
}

public class ElementBoosterStripeHorizontal : IElement {
}

public class ElementBoosterDiagonals : IElement {
}

public class ElementBoosterSquare : IElement {
}

public class ElementBoosterSuperColor : IElement {
}

public class HDElementBoosterFlyer : IElement {
}

public class ElementCage : IElement {
}

public class ElementSteelCage : IElement {
}

public class ElementBee : IElement {
}

public class ElementBeeHoney : IElement {
}

public class ElementColorFlower : IElement {
}

public class ElementClam : IElement {
}

public class ElementClamPearl : IElement {
}

public class ElementColorChanging : IElement {
}

public class ElementChargingCrystal : IElement {
}

public class ElementSurpriseBox : IElement {
}

public class ElementIce : IElement {
}

public class ElementIceGenerator : IElement {
}

public class ElementEggNest : IElement {
}

public class ElementEgg : IElement {
}

public class ElementChest : IElement {
}

public class ElementKakapo : IElement {
}

public class ElementKakapoFeather : IElement {
}

public class ElementTorch : IElement {
}

public class ElementCalendar : IElement {
}

public class ElementBubbleSponge : IElement {
}

public class ElementBubble : IElement {
}

public class ElementGeyser : IElement {
}

public class ElementSpider : IElement {
}

public class ElementSpiderPlank : IElement {
}

public class ElementSpreadingGrass : IElement {
}

public class ElementJellyChain : IElement {
}

public class ElementFruitPlate : IElement {
}

public class ElementStoneRock : IElement {
}

public class ElementPaperLanternLamp : IElement {
}

public class ElementButterfly : IElement {
}

public class ElementFireflyJar : IElement {
}

public class HDElementSteelPlate : IElement {
}

public class HDElementBookshelf : IElement {
}

public class HDElementBook : IElement {
}

public class HDElementSafeBox : IElement {
}

public class HDElementSafeBoxRing : IElement {
}
