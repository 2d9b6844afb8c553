// A custom library as an equipment project deploys it: a workflow step calls its method by name.
public class LotReport
{
    public string Describe(string module, string trigger)
    {
        return string.Format("{0} reported {1}", module, trigger);
    }
}
