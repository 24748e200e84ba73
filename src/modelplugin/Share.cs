namespace modelplugin
{

public class Share {
 // The one language table every screen reads.
 public static Sl languagemode = new Sl();
}

}
