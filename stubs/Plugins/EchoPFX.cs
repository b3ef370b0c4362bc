// Stand-in for the EchoPFX plug-in (full-screen post effects by render group): written from the
// game's calls; it keeps which effect it is and whether it runs, nothing is drawn.

public class EchoPFX {
	internal readonly string group;
	internal readonly string effect;
	internal bool running;

	public EchoPFX(string group, string effect) {
		this.group = group;
		this.effect = effect;
	}

	public void Start() {
		running = true;
	}

	public void Stop() {
		running = false;
	}
}
