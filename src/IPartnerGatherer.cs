/*
 * Contract for answering a gather call aimed at an IGatherableObject, returning a bool.
 */
using Undying.Actor;

namespace Undying
{
    public interface IPartnerGatherer
    {
        bool BeCallToGather(IGatherableObject gatherObject);
    }
}
