// Stand-in for the Prime31 plug-ins' P31Error: the error handed to their failure events.
namespace Prime31
{
    public class P31Error
    {
    }
}
