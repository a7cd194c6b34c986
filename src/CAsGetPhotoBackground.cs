/*
 * Describes one photo background: id, name, model and motion ids, thumbnail texture id and name, a
 * dimension value, and start and finish DateTimes that the constructor leaves at
 * default(DateTime).
 */
using System;

public class CAsGetPhotoBackground
{
    public int id;

    public string name;

    public int model_id;

    public int motion_id;

    public int thumbnail_texture_id;

    public string thumbnail_texture_name;

    public int dimension;

    public DateTime start_datetime;

    public DateTime finish_datetime;

    public CAsGetPhotoBackground()
    {
        this.id = 0;
        this.name = string.Empty;
        this.model_id = 0;
        this.motion_id = 0;
        this.thumbnail_texture_id = 0;
        this.thumbnail_texture_name = string.Empty;
        this.dimension = 0;
    }
}
