namespace EvidenceCenter.Base;

/// <summary>
/// Drone, controller and camera identity data. Every member is settable, so the record can be
/// filled in field by field.
/// </summary>
public interface IDroneInfo : IProfileItemKeyAbstraction
{
    /// <summary>Производитель</summary>
    string Manufacturer { get; set; }

    /// <summary>Имя модели</summary>
    string Model { get; set; }

    /// <summary>Серийный номер дрона</summary>
    string SerialNumber { get; set; }

    /// <summary>Имя модели контроллера</summary>
    string ControllerModel { get; set; }

    /// <summary>Серийный номер контроллера</summary>
    string ControllerSerialNumber { get; set; }

    /// <summary>Имя приложения контроллера</summary>
    string ControllerApplication { get; set; }

    /// <summary>Имя модели камеры</summary>
    string CameraModel { get; set; }

    /// <summary>Серийный номер камеры</summary>
    string CameraSerialNumber { get; set; }
}
