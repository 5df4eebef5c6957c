/*
 * Gives access to the child controls held by a container description.
 */
using System.Collections.Generic;

namespace AppGenerator {
    public interface IContainerControlDescription {
        List<ControlDescription> Controls { get; }
    }
}
