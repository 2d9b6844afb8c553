// A custom library as an equipment project would deploy it: public instance methods a workflow
// step calls by name.
public class Calc {
	public int Add(int a, int b) {
		return a + b;
	}

	public int Add(int a, int b, int c) {
		return a + b + c;
	}

	public string Greet(string name) {
		return "Hello " + name;
	}

	public virtual int Twice(int x) {
		return 2 * x;
	}

	public static int Zero() {
		return 0;
	}

	public int Last { get; set; }
}
