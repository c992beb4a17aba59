UPDATE DbVersion SET Major = 10, Minor = 17, Build = 13215;
